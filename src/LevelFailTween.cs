/*
 * Animates the level-fail screen: on enable it registers itself, runs the fail-page ad actions,
 * slides in the panel and then the home, more and retry buttons on staggered timings, and finally
 * pops the fail image, whose completion sets the menu state to LevelFail. Its close and continue
 * buttons hand control back to GameManager, and the coin label is refreshed every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFailTween : MonoBehaviour
{

	public static LevelFailTween staticscript;

	[Header ("Fail GameObjects")]
	public GameObject mg_fail;

	[Header ("Slide UI")]
	public SlideUI script_Panel;
	public SlideUI script_more;
	public SlideUI script_home;
	public SlideUI script_retry;

	[Header ("Slide Position")]
	public Vector2 mv_Panel;
	public Vector2 mv_more;
	public Vector2 mv_home;
	public Vector2 mv_retry;

	Image mImg_alpha;
	public Text TotalCoins;
	public StorePage _storepage;

	void OnEnable ()
	{
		if (staticscript == null) {
			staticscript = this;
			TotalCoins.text = StoreManager.GET_COINS ().ToString ();
		}
		AdManager.instance.RunActions (AdManager.PageType.LF, LevelSelection.CurrentLevel);
		StartCoroutine (SlideInPanel (0.5f));
	}

	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void Start ()
	{
		mImg_alpha = gameObject.GetComponent<Image> ();
	}


	void Awake ()
	{
		// Alpha is zeroed at once so the fail image stays hidden until PopFbBtn fades it in.
		mg_fail.GetComponent<Image> ().CrossFadeAlpha (0, 0, false);

	}



	public void PopFbBtn ()
	{
		mg_fail.GetComponent<Image> ().CrossFadeAlpha (1, 0.1f, false);
		// iTween calls StateChange by its string name, so renaming it breaks the callback.
		iTween.ScaleTo (mg_fail, iTween.Hash ("Scale", Vector3.one, "time", 0.1
							, "delay", 0.15f
							, "Easetype", iTween.EaseType.easeOutElastic
							, "OnComplete", "StateChange"
							, "OnCompleteTarget", gameObject));
	}


	void StateChange ()
	{
		StaticVariables.enum_MenuState = e_MenuState.LevelFail;
	}


	public IEnumerator SlideInPanel (float _delay)
	{
		// The panel slides first; after _delay the buttons follow with durations of 0.15, 0.3 and
		// 0.45 s, and the fail image pops 0.85 s later.
		script_Panel.SetSlideValue (1, 0.15f, mv_Panel);

		yield return new WaitForSeconds (_delay);

		script_home.SetSlideValue (1, 0.15f, mv_home);
		script_more.SetSlideValue (1, 0.3f, mv_more);
		script_retry.SetSlideValue (1, 0.45f, mv_retry);
		Invoke ("PopFbBtn", 0.85f);
	}


	public void Fade (float _fromvalue, float _toValue)
	{
		// Tweens this object's Image alpha over 0.35 s after a 0.12 s delay through FadeValue,
		// which needs mImg_alpha from Start.
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue
							, "to", _toValue
							, "time", 0.35f
							, "delay", 0.12f
							, "onupdatetarget", gameObject
							, "onupdate", "FadeValue"
							, "easeType", iTween.EaseType.linear));
	}


	void FadeValue (float _value)
	{
		mImg_alpha.color = new Color (mImg_alpha.color.r
							 , mImg_alpha.color.g
							 , mImg_alpha.color.b
							 , _value);
	}

	public void ContinueButtonClicked ()
	{
		Debug.Log ("continue button clicked");
	}

	public void CloseButtonClicked ()
	{
		Debug.Log ("close button clicked");
		GameManager.staticscript.LevelFail ();
	}

	void ShowLFAd ()
	{
	}

	public void WatchVideoFree ()
	{
	}

	public void ContinueAfterPurchaseClick() 
	{
		GameManager.staticscript.RewardVideoAndGo();
		Debug.Log ("Continue ");
	}

	public void ShowStorePage()
	{
		_storepage.Open ();
	}

	void Update()
	{
		TotalCoins.text = StoreManager.GET_COINS ().ToString ();
	}

}
