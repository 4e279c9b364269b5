/*
 * Drives the in-game panels: a timed target popup at level start, mutually exclusive
 * level-complete and level-fail screens, pause and resume, a pop-in warning and a counting cash
 * display. A static instance reference is set on enable and cleared on disable so other scripts
 * can call it. Start clears the static flags isLevelComplete and isLevelFail. Whichever result
 * method runs first then sets its flag, and that blocks both methods from running again. Delayed
 * steps use coroutines, Invoke and iTween callbacks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;


public class UIHandler : MonoBehaviour 
{
	public static UIHandler staticscript;

	[Header("InGame UI")]
	public GameObject mg_playArea;
	public GameObject mg_levelFailUI;
	public GameObject mg_levelCompleteUI;
	public GameObject mg_pauseUI;
	public GameObject mg_parkBetterUI;
	public GameObject Target_UI;
	public Text mtext_warningText;
	public Text mtext_cashEarned;
	public Text TargetText;
	public GameObject ControllButtons,StunsButtons;
	public GameObject ratePopUp,sharePopUp;

	public Text mtext_playerMoney;
	public GameObject CrashEffect;

	private int _cashValue;

	public static bool isLevelComplete, isLevelFail;


	private void OnEnable()
	{
		if(staticscript == null) staticscript = this;
	}
	private void OnDisable()
	{
		if(staticscript != null) staticscript = null;
	}


	void Start () 
	{
		DisableTargetPage ();
		mg_levelCompleteUI.SetActive(false);
		mg_levelFailUI.SetActive(false);
		mg_pauseUI.SetActive(false);
		// The target page is hidden first and shown after 1 second; EnableTargetPage then hides it
		// again 2 seconds later.
		Invoke ("EnableTargetPage",1);
		isLevelComplete = false;
		isLevelFail = false;
	}

	private void EnableTargetPage()
	{
		if (Target_UI != null) {
			Target_UI.SetActive (true);

			// Flip counts are indexed by CurrentLevel - 1, so level 1 reads element 0. If both
			// counts are 0, the text is left as it was.
			if (GameManager.staticscript.FrontFlips [LevelSelection.CurrentLevel - 1] > 0 && GameManager.staticscript.BackFlips [LevelSelection.CurrentLevel - 1] < 1){
				TargetText.text = "Perform " + GameManager.staticscript.FrontFlips [LevelSelection.CurrentLevel - 1] + " Front Flips\n to finish this level";
			}else if (GameManager.staticscript.FrontFlips [LevelSelection.CurrentLevel - 1] < 1 && GameManager.staticscript.BackFlips [LevelSelection.CurrentLevel - 1]>0){
				TargetText.text = "Perform " + GameManager.staticscript.BackFlips [LevelSelection.CurrentLevel - 1] + " Back Flips\n to finish this level";
			}else if(GameManager.staticscript.FrontFlips [LevelSelection.CurrentLevel - 1]>0 && GameManager.staticscript.BackFlips [LevelSelection.CurrentLevel - 1]>0){
				// With both kinds required, back flips are listed first; for example, 2 back and 1
				// front gives two count lines before the closing phrase.
				TargetText.text = "Perform " + GameManager.staticscript.BackFlips [LevelSelection.CurrentLevel - 1] + " Back Flips\n" +GameManager.staticscript.FrontFlips [LevelSelection.CurrentLevel - 1]+" Front Flips\n to finish this level";
			}

			Invoke ("DisableTargetPage", 2);
		} else {
			Debug.LogError ("Add Target popup");
		}
	}

	private void DisableTargetPage()
	{
		if (Target_UI != null) {
			Target_UI.SetActive (false);
		} else {
			Debug.LogError ("Add Target popup");
		}
	}

	public void LevelCompleteUI(int _starValue)
	{
		// Blocks a second call and any completion after a failure, so the reward is paid once per
		// level.
		if(isLevelComplete == false && isLevelFail==false)
		{
			isLevelComplete = true;
			PlayerManager.staticscript.StopCar();
			mg_playArea.SetActive (false);
			mg_levelCompleteUI.SetActive (true);
			if (CameraTouchMovementControl.Instance) {
				CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
			}

			StartCoroutine(LevelWinDelay(_starValue,2));
			// Reward is 500 plus a per-level amount chosen by stars; for example, 2 stars on level
			// 3 gives 500 + 275 * 3 = 1325. Any other star value keeps the previous _cashValue.
			if(_starValue == 1)	_cashValue = 500 + 125 * StaticVariables.sv_ilevelSelected;
			else if(_starValue == 2) _cashValue = 500 + 275 * StaticVariables.sv_ilevelSelected;
			else if(_starValue == 3) _cashValue = 500 + 425 * StaticVariables.sv_ilevelSelected;

			// The stored total is raised before the count-up tween starts, so ShowCashText already
			// shows the new total.
			PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, (PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + _cashValue));




			CashTextTween(_cashValue);

		}
	}

	public void LevelFailUI()
	{
		if(isLevelComplete == false && isLevelFail == false)
		{
			isLevelFail = true;
			GameManager.staticscript.mg_preLevelFailUI.SetActive(false);
			mg_levelFailUI.SetActive(true);
			if (CameraTouchMovementControl.Instance) {
				CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
			}

			// The fail sound follows 0.5 seconds after the screen, while the win sound waits 2
			// seconds.
			StartCoroutine(LevelFailDelay(0.5f));
		}
	}

	public void PauseUI()
	{
		mg_playArea.SetActive (false);
		mg_pauseUI.SetActive(true);
		PauseUITween.staticscript.Fade (0, 0.75f);
		if (GameManager.staticscript.helpImage) {
			GameManager.staticscript.helpImage.enabled = false;
		}
	}

	public void ShowStuntButtons()
	{
		StunsButtons.SetActive (true);
		ControllButtons.SetActive (false);
	}

	public void HideStuntButtons()
	{
		StunsButtons.SetActive (false);
		ControllButtons.SetActive (true);
	}


	public void ResumeUI()
	{
		Debug.Log ("ui resume");
		GameManager.staticscript.fadeImage.GetComponent<Image> ().enabled = false;
		// Reverses the pause fade. The pause panel is hidden after 1 second and the play area
		// returns at 1.25 seconds, so controls come back only after the panel is gone.
		PauseUITween.staticscript.Fade (0.75f, 0);
		StartCoroutine (PauseFalseDelay (1));
		StartCoroutine (ControlTrueDelay (1.25f));
	}

	public void ParkBetterMessageIn(string _warning)
	{
		mtext_warningText.text = _warning;
		// An existing tween means the message is already animating, so a repeat call only replaces
		// the text. After scaling in, ParkBetterMessageOut is called on this object.
		if(mg_parkBetterUI.GetComponent<iTween>() == null)
			iTween.ScaleTo (mg_parkBetterUI, iTween.Hash ("Scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.linear,"OnComplete","ParkBetterMessageOut", "OnCompleteTarget", gameObject));
	}

	public void ParkBetterMessageOut()
	{
		// Shrinks the panel back to zero after a 3 second hold.
		iTween.ScaleTo(mg_parkBetterUI,iTween.Hash("Scale",Vector3.zero,"delay",3,"time",0.25, "easetype", iTween.EaseType.linear));
	}

	IEnumerator PauseFalseDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mg_pauseUI.SetActive (false);
	}

	IEnumerator LevelWinDelay(int _starValue, float _delay) 
	{
		yield return new WaitForSeconds (_delay);

		if(SoundManager.staticscript!=null)
		{
			SoundManager.staticscript.StopIngameSound();
			SoundManager.staticscript.LevelWin();
		}
	}

	IEnumerator LevelFailDelay(float _delay) 
	{
		yield return new WaitForSeconds (_delay);
		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.LevelFail();
		}
	}

	IEnumerator ControlTrueDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mg_playArea.SetActive (true);
	}

	private void CashTextTween(int _value)
	{
		// Counts from 0 to the reward over 0.5 seconds after a 3 second delay, calling
		// ShowCashText with each intermediate value.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", _value, "time", 0.5f, "delay", 3f,"onupdatetarget", gameObject, 
			"onupdate", "ShowCashText", "easeType", iTween.EaseType.linear));
	}

	private void ShowCashText(int _value) 
	{
		mtext_cashEarned.text = _value.ToString ();
		mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString ();
	}

	public void UpdateCashText()
	{
		mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString ();
	}

	public void MoreGames()
	{
		// Does nothing when no AdManager instance exists.
		if(AdManager.instance)
		{
			AdManager.instance.ShowMoreGames();
		}
	}
}
