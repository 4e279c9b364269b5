/*
 * Runs one level: Awake sets the sky texture and lighting from the level number, fades the screen
 * in and shows first-run help, and LevelManager then calls SetLevelData to place the selected car
 * and load its parking spots and timers. Update only counts time while
 * StaticVariables.enum_GameState is Gameplay, and it tracks the flip targets. A fail first opens a
 * popup with a five-second countdown that ends in LevelFail, unless RewardVideoAndGo stops it and
 * moves the car back to the last save point. Other scripts reach the active instance through the
 * static staticscript field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake only while empty and cleared in OnDisable, so it is null before Awake and after
	/// the object is disabled.
	/// </summary>
	public static GameManager staticscript = null;

	public Text mtext_timer;
	public GameObject[] mg_playerCarArray;
	public int mi_carSelected;
	/// <summary>
	/// Seconds left for the current parking target in timer missions, reloaded per target from
	/// LevelData.mf_timer.
	/// </summary>
	float mf_remainingTime;
	/// <summary>
	/// Seconds elapsed in crash missions, added to each Gameplay frame by CalculationGameTime.
	/// </summary>
	float mf_playTime;
	[HideInInspector]
	public int mi_numberOfParkings;
	GameObject[] mg_parkingSpots;
	float mf_timeSetInitial;

	public Image fadeImage;
	public Image helpImage;
	public Image HelpImg2;
	public Image fadeImageRetry;

	public GameObject checkPointText;
	// to check from popup when level fail
	public bool checkLevelFailVideo;
	public Transform mainCamera;

	public GameObject mg_preLevelFailUI;
	public GameObject Watch_Video;
	public GameObject Unlock_Resume;
	public GameObject Resume_Text;
	public GameObject Watch_Video_InGame;
	/// <summary>
	/// Parallel to mg_playerCarArray: entry sv_iselectedCar - 1 is that car's trailer, or null if
	/// the car has none.
	/// </summary>
	public GameObject[] mg_playerCarArrayTrailer;
	Rigidbody RCCCUrrentTrailerRigidBody;
	public GameObject controllButtons;

	// skyboxes 
	public GameObject skyBoxes;
	/// <summary>
	/// Awake indexes entries 0 to 5, so six textures are needed.
	/// </summary>
	public Texture[] skyBoxTextures;

	public GameObject continueButtonAfterPurchase;

	// mision mode counter for ui :: 
	public Text FrontFlipTxt;
	public Text BackFlipText;
	/// <summary>
	/// These static counters are reset in Start and compared in Update with the current level's
	/// FrontFlips and BackFlips targets.
	/// </summary>
	public static int FrontFlipCount;
	public static int BackFlipCount;
	public static bool isLevelFinish;
	public Light DirectionLight;


	LevelData script_levelData;
	RCC_CarControllerV3 RCCCUrrentCar;
	ConfigurableJoint RCCCUrrentTrailer;

	// mision based variables:
	public int[] FrontFlips = { 1, 2, 0, 0, 2, 3, 4, 2, 4, 5, 5, 5, 5, 5, 5 };
	/// <summary>
	/// Together with FrontFlips, these hold 15 per-level targets, read with index
	/// LevelSelection.CurrentLevel - 1, so they cover levels 1 to 15.
	/// </summary>
	public int[] BackFlips = { 0, 0, 2, 4, 2, 3, 2, 4, 4, 5, 5, 5, 5, 5, 5 };

	public bool isPreLevelFail;
	public Image closeBtn;
	/// <summary>
	/// Seconds counted by ClosePrefailPopUpAutomatic; set back to zero on the fifth tick or by
	/// StopCountCoroutine.
	/// </summary>
	int cnt = 0;

	public RCC_CarControllerV3[] selectableVehicles;


	public void PreLevelFailUI ()	// Need to show when game tends to fail
	{
		// here make the ui visible first
		mg_preLevelFailUI.SetActive (true);
		// With a recorded resume purchase, the video and unlock buttons give way to a direct
		// continue button.
		if(PlayerPrefs.HasKey("UnlockResumes"))
		{
			checkLevelFailVideo = true;
			Watch_Video.SetActive (false);
			Unlock_Resume.SetActive (false);
			continueButtonAfterPurchase.SetActive (true);
		}
	}

	public void PreLevelFailUIOFF ()	// Need to hide when player continue or game fail
	{
		Debug.Log ("prelevefailui off");
		mg_preLevelFailUI.SetActive (false);
	}

	void Awake ()
	{

		// ImageFadeOne brings the overlay to full alpha over 0.5 s, and ImageFadeZero fades it out
		// over 1 s starting 0.6 s later.
		fadeImage.GetComponent<Image> ().enabled = true;
		StartCoroutine ("ImageFadeOne");
		StartCoroutine ("AutoCamDeactivate");
		// Sky textures cycle every six levels: 1, 7, 13 and 19 use texture 0, and 2, 8, 14 and 20
		// use texture 1; for example, level 10 gets texture 3 and the fog ambient colour, while
		// any number not listed, such as 21, falls to the last branch and texture 5.
		if (StaticVariables.sv_ilevelSelected == 1 || StaticVariables.sv_ilevelSelected == 7 || StaticVariables.sv_ilevelSelected == 13 || StaticVariables.sv_ilevelSelected == 19) {
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [0];
		}

		else if (StaticVariables.sv_ilevelSelected == 2 || StaticVariables.sv_ilevelSelected == 8 || StaticVariables.sv_ilevelSelected == 14 || StaticVariables.sv_ilevelSelected == 20) {
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [1];
		}

		//(3, 9 , 15) Rain effect
		else if (StaticVariables.sv_ilevelSelected == 3 || StaticVariables.sv_ilevelSelected == 9 || StaticVariables.sv_ilevelSelected == 15) {
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [2];
			Debug.Log ("Rain Level");
			RenderSettings.ambientLight = new Color (0, 0.1744651567935944f, 0.1985294073820114f, 1f);
			// Turns on the first child of the main camera for these levels.
			Camera.main.transform.GetChild (0).transform.gameObject.SetActive (true);

		}

		//(4 , 10 , 16) Fog effect
		else if (StaticVariables.sv_ilevelSelected == 4 || StaticVariables.sv_ilevelSelected == 10 || StaticVariables.sv_ilevelSelected == 16) {
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [3];
			RenderSettings.ambientLight = new Color (0.39538279175758364f, 0.6974407434463501f, 0.757352888584137f, 1f);
		}

		//(5 , 11 , 17) Sunset
		else if (StaticVariables.sv_ilevelSelected == 5 || StaticVariables.sv_ilevelSelected == 11 || StaticVariables.sv_ilevelSelected == 17) {
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [4];
		}

		//(6 , 12 , 18) Night
		else if (StaticVariables.sv_ilevelSelected == 6 || StaticVariables.sv_ilevelSelected == 12 || StaticVariables.sv_ilevelSelected == 18) {
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [5];
			RenderSettings.ambientLight = new Color (0f, 0f, 0f, 1f);
		} else {//Everything else
			skyBoxes.GetComponent<Renderer> ().material.mainTexture = skyBoxTextures [5];
		}


		// A missing key reads as 0, so help appears only while the key is unset or 0, and it is
		// set to 1 at once.
		if (PlayerPrefs.GetInt (StaticVariables.sv_helpShow) == 0) {
			PlayerPrefs.SetInt (StaticVariables.sv_helpShow, 1);
			Debug.Log ("show help");
			StartCoroutine ("fadeInHelpImage");
		} else {
			helpImage.GetComponent<Image> ().enabled = false;
			if (HelpImg2 != null && HelpImg2.gameObject != null) {
				HelpImg2.gameObject.SetActive (false);
			}
			Debug.Log ("hide help here");
		}


		// Only the first instance registers itself.
		if (staticscript == null) {
			staticscript = this;
		}
		// Time tracking in Update stays idle until something such as DelayInGameStart sets
		// Gameplay.
		StaticVariables.enum_GameState = e_GameState.None;
	}

	IEnumerator fadeInHelpImage ()
	{
		// Help sequence: after 2 s the images appear and fade in over 0.5 s, fadeOutHelpImage
		// hides them 3 s later, and the hand hint then shows for 5 s.
		yield return new WaitForSeconds (2f);
		Debug.Log ("show help here");
		helpImage.GetComponent<Image> ().enabled = true;
		if (HelpImg2 != null && HelpImg2.gameObject != null) {
			HelpImg2.gameObject.SetActive (true);
		}
		helpImage.CrossFadeAlpha (1f, 0.5f, false);
		StartCoroutine ("fadeOutHelpImage");

	}

	IEnumerator fadeOutHelpImage ()
	{
		yield return new WaitForSeconds (3f);
		helpImage.CrossFadeAlpha (0, 0.5f, false);
		helpImage.GetComponent<Image> ().enabled = false;
		if (HelpImg2 != null && HelpImg2.gameObject != null) {
			HelpImg2.gameObject.SetActive (false);
		}
		ShowHandHelp ();
	}


	public GameObject handHelp;

	void ShowHandHelp() {
		handHelp.SetActive (true);
		// Invoke calls HideHandHelp by its string name, so renaming that method breaks this call
		// without a compile error.
		Invoke ("HideHandHelp",5f);
	}

	void HideHandHelp() {
		handHelp.SetActive (false);
	}

	public void DisableShadow(){
	}

	public void EnableShadow(){
	}

	IEnumerator AutoCamDeactivate ()
	{
		yield return new WaitForSeconds (5f);

		// GameObject.Find returns null when no active object has this name, which skips the
		// disable.
		if (GameObject.Find ("Car Camera Rig")) {
			GameObject.Find ("Car Camera Rig").GetComponent<AutoCam> ().enabled = false;
		}
	}

	public IEnumerator ImageFadeOne ()
	{
		// A zero wait still defers the fade to a later frame.
		yield return new WaitForSeconds (0f);
		fadeImage.CrossFadeAlpha (1f, 0.5f, false);
		StartCoroutine ("ImageFadeZero");
	}

	IEnumerator ImageFadeZero ()
	{
		yield return new WaitForSeconds (0.6f);
		fadeImage.CrossFadeAlpha (0, 1f, false);
	}


	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void Start ()
	{
		// Static fields keep their values across scene loads, so they are reset here for each
		// level.
		isLevelFinish = false;
		FrontFlipCount = 0;
		BackFlipCount = 0;
		isPreLevelFail = false;

		// Ads run only when an AdManager instance exists.
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.InGame, LevelSelection.CurrentLevel);
		}
	}

	void Update ()
	{
		// Both branches depend on script_levelData, which SetLevelData must have set before the
		// state becomes Gameplay.
		if (StaticVariables.enum_GameState == e_GameState.Gameplay) {
			if (script_levelData.enum_missionType == e_MissionType.TimerBased) {
				DeductionOfTime ();
			} else if (script_levelData.enum_missionType == e_MissionType.Crash) {
				CalculationGameTime ();
			}
		}

		if (FrontFlipTxt != null) {
			// The labels and the finish check index the targets with CurrentLevel - 1; for
			// example, level 5 reads entry 4 and needs 2 front and 2 back flips.
			FrontFlipTxt.text = "FRONT FLIP : " + FrontFlipCount + " / " + FrontFlips [LevelSelection.CurrentLevel - 1];
		}
		if (BackFlipText != null) {
			BackFlipText.text = "BACK FLIP : " + BackFlipCount + " / " + BackFlips [LevelSelection.CurrentLevel - 1];
		}

		// Checked every frame; once set, isLevelFinish stays true until Start, so level 1, which
		// needs 1 front flip and 0 back flips, finishes on its first front flip.
		if (FrontFlipCount >= FrontFlips [LevelSelection.CurrentLevel - 1] && BackFlipCount >= BackFlips [LevelSelection.CurrentLevel - 1]) {
			isLevelFinish = true;
		}
	}

	// function to set the level datas 
	public void SetLevelData (GameObject _levelDataGameObject)
	{
		// Called by LevelManager.Start with the active level object; sv_iselectedCar is 1-based,
		// so car 1 is array entry 0.
		GameObject mg_playerCar = mg_playerCarArray [StaticVariables.sv_iselectedCar - 1];

		// here add cameras car controller in ,so that cameras targets the car 
		if (FindObjectOfType<RCC_Camera> ()) {
			// Points the camera at the selected car before all cars are deactivated and the chosen
			// one is placed and re-enabled below.
			FindObjectOfType<RCC_Camera> ().SetPlayerCar (mg_playerCar);
		}

		// first off all make all cars awake false
		for (int i = 0; i < mg_playerCarArray.Length; i++) {
			mg_playerCarArray [i].SetActive (false);
		}
		mf_remainingTime = mf_playTime = 0;

		script_levelData = _levelDataGameObject.GetComponent<LevelData> ();
		mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].transform.position = script_levelData.mt_startPosition.position;
		mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].transform.rotation = script_levelData.mt_startPosition.rotation;
		mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].SetActive (true);

		mi_numberOfParkings = script_levelData.mi_numberOfParkings;
		// Copied into an array of its own so StartNextPath can toggle the spots by index.
		mg_parkingSpots = new GameObject[script_levelData.mg_parkingPathArray.Length];
		for (int i = 0; i < mg_parkingSpots.Length; i++) {
			mg_parkingSpots [i] = script_levelData.mg_parkingPathArray [i];
		}

		if (script_levelData.enum_missionType == e_MissionType.TimerBased) {
			// Timer missions start with mf_timer entry 0, and StartNextPath loads later entries
			// for later targets.
			mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer [0];
		} else if (script_levelData.enum_missionType == e_MissionType.Crash) {
			// Crash missions hide the timer's parent panel instead.
			mtext_timer.gameObject.transform.parent.gameObject.SetActive (false);
		} else {
			Debug.LogError ("Mission Type Not Set");
		}

		// here adding current cars car controller in here so that the IN_Game_Functions Apply to the current car
		RCCCUrrentCar = mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].GetComponent<RCC_CarControllerV3>();

		// Trailer references change only when the selected car has a trailer; otherwise they keep
		// their earlier values, which start as null.
		if(mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1] != null)
		{
			RCCCUrrentTrailer = mg_playerCarArrayTrailer [StaticVariables.sv_iselectedCar - 1].GetComponent<ConfigurableJoint>();
			RCCCUrrentTrailerRigidBody = mg_playerCarArrayTrailer [StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody>();
		}
	}

	void ShowLCAd ()
	{
	}

	public void LevelComplete ()
	{
		// unlocking here 
		if (LevelSelection.CurrentLevel >= PlayerPrefs.GetInt (StoreManager.LevelsUnlock)) {
			PlayerPrefs.SetInt(StoreManager.LevelsUnlock, LevelSelection.CurrentLevel + 1);
		}

		// Everything below runs at most once per Gameplay phase, because the state changes to
		// LevelComplete next.
		if (StaticVariables.enum_GameState != e_GameState.Gameplay) {
			return;
		}
		StaticVariables.enum_GameState = e_GameState.LevelComplete;

		// From here, only crash missions open the level-complete UI.
		if (script_levelData.enum_missionType == e_MissionType.Crash) {
			UIHandler.staticscript.LevelCompleteUI (1);
		}

		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) <= StaticVariables.sv_ilevelSelected + 1) {
			PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, StaticVariables.sv_ilevelSelected + 1);
		}

		if(WatchVideoLSHandlerNew._instance)
		{
			WatchVideoLSHandlerNew._instance.UpdateStatusOfUnlock (StaticVariables.sv_ilevelSelected + 1);
		}

		if (StaticVariables.sv_ilevelSelected == 3) {
			AchievementHandler.staticscript.ThirdLevelComplete ();
		} else if (StaticVariables.sv_ilevelSelected == 12) {
			AchievementHandler.staticscript.TwelveLevelsComplete ();
		} else if (StaticVariables.sv_ilevelSelected == 24) {
			AchievementHandler.staticscript.GameComplete ();
		}

		bool check = true; //Iterate through the level array to find if we have all the gold star for the levels
		// Checks star keys 1 to 24, and any value other than exactly 3, including a missing key
		// read as 0, clears check.
		for (int i = 1; i < 25; i++) {
			if (PlayerPrefs.GetInt (StaticVariables._levelStarsData + i.ToString ()) != 3) {
				check = false;
			}
		}

		//If all the levels have a gold star, then the achievement is obtained.
		if (check == true) {
			if (AchievementHandler.staticscript) {
				AchievementHandler.staticscript.AllLevelsGoldMedal ();
			}
		}
	}

	public void StarCheck (int _star)
	{
		// Keeps the best result: a 2 after a saved 3 leaves the 3.
		if (PlayerPrefs.GetInt (StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected) < _star) {
			PlayerPrefs.SetInt (StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected, _star);
		}
	}

	public void PreLevelFail ()	// a kind of if player wants to retry or stay quite when level going to fail 
	{
		// Acts only during Gameplay and leaves the state unchanged; LevelFail later sets the fail
		// state.
		if (StaticVariables.enum_GameState != e_GameState.Gameplay) {
			return;
		}
		Debug.Log("pre game fail");
		PreLevelFailUI ();
		isPreLevelFail = true;
		// Starts the five-second auto-fail countdown, which RewardVideoAndGo can stop.
		StartCoroutine ("ClosePrefailPopUpAutomatic");
		// The fail sound plays only when no resume purchase is recorded.
		if(!PlayerPrefs.HasKey("UnlockResumes"))
		{
		SoundManager.staticscript.LevelFail();
		}
	}

	public IEnumerator ClosePrefailPopUpAutomatic()
	{
		// Each run waits 1 s, increments cnt and starts a fresh copy of itself, so it ticks once
		// per second; on the fifth tick it stops every copy by name and calls LevelFail.
		yield return new WaitForSeconds (1);
		cnt += 1;

		StartCoroutine ("ClosePrefailPopUpAutomatic");
		if (cnt >= 5) {
			cnt = 0;
			StopCountCoroutine ();
			LevelFail ();
		}
	}

	public void StopCountCoroutine()
	{
		cnt = 0;
		// Stopping by name works because every copy is started with the string form of
		// StartCoroutine.
		StopCoroutine ("ClosePrefailPopUpAutomatic");
	}

	public void LevelFail ()
	{
		Debug.LogError ("Show level fail");
		SoundManager.staticscript.StopIngameSound();


		// Leaving Gameplay stops the timer in Update and makes PreLevelFail and the later part of
		// LevelComplete return early.
		StaticVariables.enum_GameState = e_GameState.LevelFail;
		UIHandler.staticscript.LevelFailUI ();
	}

	void ShowLFAd ()
	{
	}

	public void Resume ()
	{
	}

	public void Pause ()
	{
	}

	void DeductionOfTime ()
	{
		mf_remainingTime -= Time.deltaTime;
		// LevelFail runs once, because it moves the state away from Gameplay.
		if (mf_remainingTime <= 0) {
			if (StaticVariables.enum_GameState == e_GameState.Gameplay) {
				LevelFail ();
			}
		} else {
			// Example: 75.4 seconds left shows "1:15"; whole seconds only, so 59.6 shows "0:59".
			float minutes = Mathf.Floor (mf_remainingTime / 60);
			float seconds = Mathf.Floor (mf_remainingTime % 60);

			mtext_timer.text = string.Format ("{0:0}:{1:00}", minutes, seconds);
		}
	}

	void CalculationGameTime ()
	{
		mf_playTime += Time.deltaTime;
	}

	public bool CheckIfParkingComplete ()
	{
		// With spots left, state None blocks repeat advances until StartNextPath sets Gameplay
		// again; it returns true only when none remain.
		if (mi_numberOfParkings > 0) {
			Debug.Log ("Park number: " + mi_numberOfParkings);
			if (StaticVariables.enum_GameState != e_GameState.None) {
				StaticVariables.enum_GameState = e_GameState.None;
				StartNextPath ();
				Debug.Log ("Next Target");
			}
			return false;
		} else {
			// here level complete
			return true;

		}
	}

	void StartNextPath ()
	{
		Debug.Log ("StartNextPath");
		// With total T and remaining R, the finished spot is T - (R + 1) and the next is T - R;
		// for example, T = 3 and R = 2 hides spot 0, loads timer 1 and shows spot 1.
		mg_parkingSpots [script_levelData.mi_numberOfParkings - (mi_numberOfParkings + 1)].SetActive (false);
		if (script_levelData.enum_missionType == e_MissionType.TimerBased) {
			mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer [script_levelData.mi_numberOfParkings - mi_numberOfParkings];
		}
		mg_parkingSpots [script_levelData.mi_numberOfParkings - mi_numberOfParkings].SetActive (true);
		StaticVariables.enum_GameState = e_GameState.Gameplay;
	}

	/// <summary>
	/// Starts gameplay after the delay and starts in-game music if a SoundManager exists.
	/// </summary>
	public IEnumerator DelayInGameStart (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		StaticVariables.enum_GameState = e_GameState.Gameplay;

		if (SoundManager.staticscript != null) {
			SoundManager.staticscript.InGameMusic ();
		}
	}

	public void FadeRetryImageOn ()
	{
		print ("change cam values again here");
		// Retry overlay timing: it shows now, starts a 1 s fade at 1.2 s and is disabled 2 s after
		// that.
		fadeImageRetry.GetComponent<Image> ().enabled = true;
		Invoke ("FadeRetryImageOff", 1.2f);
	}

	public void FadeRetryImageOff ()
	{
		fadeImageRetry.CrossFadeAlpha (0, 1f, false);
		Invoke ("DeactivateRetryFadeImage", 2f);
	}

	void DeactivateRetryFadeImage ()
	{
		fadeImageRetry.GetComponent<Image> ().enabled = false;
	}

	public void WatchVideoToResumePreFail() {
		FadeRetryImageOn ();
		// here implement the game start up 
		if (SavePointHandler._instance.LastSavePointTransform == null) {
			Application.LoadLevel (Application.loadedLevel);
		} else {
			//Makes the car kinematic-ish to teleport it in the air
			RCCCUrrentCar.repairNow = true;
			// A huge handbrake input and zero velocity hold the car still, and UndoingResets
			// restores the handbrake, the repair flag and gravity after 1 s.
			RCCCUrrentCar.handbrakeInput = 1000000;
			RCCCUrrentCar.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			Invoke("UndoingResets", 1f);

			//Movement & location
			RCCCUrrentCar.transform.position = SavePointHandler._instance.LastSavePointTransform.position;
			RCCCUrrentCar.transform.rotation = SavePointHandler._instance.LastSavePointTransform.rotation;
			// Gravity stays off until UndoingResets so the car stays where it was placed.
			RCCCUrrentCar.GetComponent<Rigidbody> ().useGravity = false;
		}

		//Checks if there's a trailer
		if (RCCCUrrentTrailer && RCCCUrrentTrailer.gameObject != null) {
			//A trailer with its own save point goes back there with the car
			if (SavePointHandler._instance.LastSavePointTransformTrailer != null) {
				RCCCUrrentTrailer.transform.position = SavePointHandler._instance.LastSavePointTransformTrailer.position;
				RCCCUrrentTrailer.transform.rotation = SavePointHandler._instance.LastSavePointTransformTrailer.rotation;
			}
			//Angular motion turns into locked, so the trailer won't do weird moves up in the air
			RCCCUrrentTrailer.angularXMotion = ConfigurableJointMotion.Locked;
			RCCCUrrentTrailer.angularYMotion = ConfigurableJointMotion.Locked;
			RCCCUrrentTrailerRigidBody.velocity = Vector3.zero;
			RCCCUrrentTrailerRigidBody.angularVelocity = Vector3.zero;
			RCCCUrrentTrailerRigidBody.useGravity = false;
			// Trailer joint limits and gravity return after 0.2 s in ResettingTrailers, before the
			// car's reset at 1 s.
			Invoke("ResettingTrailers",.2f);
		}
	}

	//Resets the rigidbody and angular motions back to normal again
	void ResettingTrailers (){
		// Both axes become Limited whatever motion setting they had before the lock.
		RCCCUrrentTrailer.angularXMotion = ConfigurableJointMotion.Limited;
		RCCCUrrentTrailer.angularYMotion = ConfigurableJointMotion.Limited;
		RCCCUrrentTrailerRigidBody.useGravity = true;
	}

	//Resets the rigidbody and sets the gravity back again
	void UndoingResets (){
		RCCCUrrentCar.repairNow = false;
		RCCCUrrentCar.handbrakeInput = 0;
		RCCCUrrentCar.GetComponent<Rigidbody> ().useGravity = true;
	}

	int selectedCarIndex;

	// this function call's from the ui selection menu vehicle Buttons 
	public void SelectVehicle (int index ) {

		selectedCarIndex = index;
	}

	public void RewardVideoAndGo() {
		// The countdown is stopped first so it cannot fail the level while the resume runs.
		if (checkLevelFailVideo == true) {
			StopCountCoroutine ();
			Debug.Log ("Game continued");
			PreLevelFailUIOFF ();
			WatchVideoToResumePreFail ();
		} else {
			Debug.Log ("game fail");
			LevelFail ();
		}
	}


}
