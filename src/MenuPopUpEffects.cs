using UnityEngine;
using System.Collections;

public class MenuPopUpEffects : MonoBehaviour
{
	const float mf_popTime = 0.3f;

	/// <summary>
	/// Pops this object in after _delay and sets the menu state once it is in.
	/// </summary>
	public IEnumerator OnEntryAnimation (e_MenuState _state, float _delay)
	{
		yield return new WaitForSeconds (_delay);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.one, "time", mf_popTime, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (mf_popTime);
		StaticVariables.enum_MenuState = _state;
	}

	public IEnumerator OnExitAnimation (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.zero, "time", mf_popTime, "easetype", iTween.EaseType.easeInBack));
	}
}
