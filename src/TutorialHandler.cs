/*
 * Runs a first-play intro tutorial as a numbered series of hint screens, and reuses the same page
 * for one-off fuel and traffic hints. Start reads a PlayerPrefs flag. A value of 1 means done, so
 * only GameManager's start coroutine is launched, with an argument of 3. Any other value resets
 * mi_step and enters step 1. Each TutorialStart call advances one step, pulsing the next control
 * with iTween and stopping the previous pulse. Past step 8 it hides the page, saves the flag
 * through EndTutorial and starts the game coroutine with 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialHandler : MonoBehaviour 
{
	bool mb_tutShow; //varibale added for intro tutorial
	public GameObject mg_tutorialPage; 
	public GameObject mg_btnOk;
	public Text mtext_instructions;
	public Image mImg_finger1;//varibale added for intro tutorial
	public Image mImg_finger2;//varibale added for intro tutorial
	public Image mImg_finger3;//varibale added for intro tutorial
	public Image mImg_finger4;//varibale added for intro tutorial
	public GameObject mg_btnD;
	public GameObject mg_btnR;
	public GameObject mg_btnP;
	public GameObject mg_btnControl;
	public GameObject mg_tutorialAlpha;

	/// <summary>
	/// Current step: 0 before the first TutorialStart call, 1 to 8 for the hint screens, and 9 or
	/// more ends the tutorial.
	/// </summary>
	public int mi_step;

	private void Start()
	{
		//Code added for intro tutorial
		if (!PlayerPrefs.HasKey (StaticVariables.sv_ipreftutorial)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_ipreftutorial, 1);
		}
		
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial ) != 1 )
		{
			mi_step = 0;
			TutorialStart();
			StaticVariables.enum_GameState = e_GameState.Tutorial;
		}
		else
		{
			StartCoroutine (GameManager.staticscript.DelayInGameStart (3));
		}
	}

	public void TutorialStart()
	{
		//Code added for intro tutorial
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial ) == 1) {
			RemoveTuts ();
		} else{
		// Incremented before the switch, so the first call after Start's reset to 0 runs case 1.
		mi_step++;
		switch (mi_step) {
		case 1:
			//intro messag
			StaticVariables.enum_GameState = e_GameState.Tutorial;
			mg_tutorialPage.SetActive(true);
			mImg_finger1.gameObject.SetActive(true);
			mg_tutorialAlpha.gameObject.SetActive(true);
			break;
		case 2:
			mImg_finger1.gameObject.SetActive(false);
			mImg_finger2.gameObject.SetActive(true);
			mtext_instructions.text = "Tap and Hold the Accelerator to move ahead or Reverse depending on the Drive Mode";
			break;
		case 3:
			// Step 3 reuses the finger from step 2 by moving it to a fixed local position instead
			// of showing another image.
			mImg_finger2.gameObject.transform.localPosition = new Vector3(370.8f,-342f,0);
			mtext_instructions.text = "Tap and Hold the Brake to Deccelerate";
			break;
		case 4:
			mImg_finger2.gameObject.SetActive(false);
			// Pulses the button's x and y scale toward 4.75 in a ping-pong loop until the next
			// step destroys the iTween component.
			iTween.ScaleTo(mg_btnD,iTween.Hash("Name","D_btn","x",4.75f, "y", 4.75f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Time", 0.5));
			mtext_instructions.text = "Tap this button to switch Drive Modes: DRIVE";
			break;
		case 5:
			// Each later step removes the previous button's looping tween and snaps it back to its
			// rest scale of 4, otherwise it would stay mid-pulse.
			if(mg_btnD.GetComponent<iTween>()){
				Destroy(mg_btnD.GetComponent<iTween>());
			}
			mg_btnD.transform.localScale = new Vector3(4,4,4);
			iTween.ScaleTo(mg_btnR,iTween.Hash("Name","R_btn","x",4.75f, "y", 4.75f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Time", 0.5));
			mtext_instructions.text = "Tap this button to switch Drive Modes: REVERSE";
			break;
		case 6:
			if(mg_btnR.GetComponent<iTween>()){
				Destroy(mg_btnR.GetComponent<iTween>());
			}
			mg_btnR.transform.localScale = new Vector3(4,4,4);
			iTween.ScaleTo(mg_btnP,iTween.Hash("Name","P_btn","x",4.75f, "y", 4.75f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Time", 0.5));
			mtext_instructions.text = "Tap this button when inside the parking zone to complete the level. This is parking mode.";
			break;			
		case 7:
			if(mg_btnP.GetComponent<iTween>()){
				Destroy(mg_btnP.GetComponent<iTween>());
			}
			mg_btnP.transform.localScale = new Vector3(4,4,4);
			iTween.ScaleTo(mg_btnControl,iTween.Hash("Name","Control_btn","x",1.25f, "y", 1.25f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Time", 0.5));

			mtext_instructions.text = "Tap this button to change controls to steering or button depending on the icon shown.";
			break;
		case 8:
			if(mg_btnControl.GetComponent<iTween>()){
				Destroy(mg_btnControl.GetComponent<iTween>());
			}
			mg_btnControl.transform.localScale = new Vector3(1,1,1);
			mImg_finger3.gameObject.SetActive(false);
			mtext_instructions.text = "Swipe the center of the screen to rotate camera for a better viewing angle.";
			mImg_finger4.gameObject.SetActive(true);
			// Slides the finger 200 units along x and back over 2 seconds, looping, to suggest a
			// swipe.
			iTween.MoveAdd(mImg_finger4.gameObject,iTween.Hash("x",200,"time",2,"looptype", iTween.LoopType.pingPong, "easetype",iTween.EaseType.linear));
			break;
		// Any step past 8 ends the tutorial; the finger's tween component is destroyed before the
		// finger is hidden.
		default:
			if(mImg_finger4.GetComponent<iTween>()){
				Destroy(mImg_finger4.GetComponent<iTween>());
			}
			mImg_finger4.gameObject.SetActive(false);
			mg_tutorialPage.SetActive(false);
	
			EndTutorial ();
			StartCoroutine (GameManager.staticscript.DelayInGameStart (1));
			break;
		}
	}
	}

	/// <summary>
	/// Saving 1 makes Start skip the tutorial on later runs and makes TutorialStart only hide the
	/// page.
	/// </summary>
	public void EndTutorial()
	{
		mg_tutorialPage.SetActive(false);
		PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial,1 );
		mg_tutorialAlpha.gameObject.SetActive(false);
	}

	public void RemoveTuts()
	{
		mg_tutorialPage.SetActive(false);
	}

	/// <summary>
	/// Shows a standalone hint on the tutorial page without touching mi_step or the saved flag.
	/// </summary>
	public void FuelInstruction() {
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text = "When your fuel is low Drive to the nearest Gas Station.";
	}

	public void TrafficInstructions() {
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text = "Observe the traffic light, you will be penalised for breaking the law.";

	}

}
