/*
 * Fades the alpha of this object's Image. Fade starts an iTween value tween that lasts 0.35
 * seconds after a 0.12 second delay, and iTween calls FadeValue by name each step. Awake caches
 * the Image, so the object needs one before Fade runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseUITween : MonoBehaviour
{
	public static PauseUITween staticscript;

	Image mImg_alpha;

	void Awake ()
	{
		mImg_alpha = GetComponent<Image> ();
	}

	void OnEnable ()
	{
		if (staticscript == null) {
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	public void Fade (float _fromvalue, float _toValue)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	void FadeValue (float _value)
	{
		// Only alpha changes; red, green and blue keep their current values.
		mImg_alpha.color = new Color (mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}
}
