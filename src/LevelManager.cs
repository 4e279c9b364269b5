/*
 * Activates only the current level's object on enable and, in Start, passes it to
 * GameManager.SetLevelData.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static LevelManager staticscript;

	public GameObject[] mg_levelDataArray;
	public int mi_levelSelected = 1;
	public bool mb_istestLevel;

	void OnEnable(){
		if (staticscript == null) {
			staticscript = this;
		}
		mi_levelSelected = LevelSelection.CurrentLevel;
		ActivateLevel ();
	}
	void OnDisable(){
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void ActivateLevel ()
	{
		for (int i = 0; i < mg_levelDataArray.Length; i++) {
			mg_levelDataArray [i].SetActive (false);
		}
		// CurrentLevel is 1-based, so level 1 uses entry 0.
		mg_levelDataArray [LevelSelection.CurrentLevel-1].SetActive (true);
	}
	// Use this for initialization
	void Start () {
		SendLevelData ();
	}

	void SendLevelData ()
	{
		GameManager.staticscript.SetLevelData (mg_levelDataArray [LevelSelection.CurrentLevel-1]);
	}
}
