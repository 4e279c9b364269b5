using UnityEngine;

public class WatchVideoLSHandlerNew : MonoBehaviour
{
	public static WatchVideoLSHandlerNew _instance;

	void Awake ()
	{
		_instance = this;
	}

	/// <summary>
	/// Marks the level unlocked: its character (level - 1) in sv_LevelSelectionArray becomes '1'.
	/// Levels past the end of the string have no flag.
	/// </summary>
	public void UpdateStatusOfUnlock (int _level)
	{
		char[] _levels = PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray).ToCharArray ();
		if (_level > _levels.Length) {
			return;
		}
		_levels [_level - 1] = '1';
		PlayerPrefs.SetString (StaticVariables.sv_LevelSelectionArray, new string (_levels));
	}
}
