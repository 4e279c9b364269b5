/*
 * Runs single levels in DesertTheme and checks the work of GameManager, LevelManager, UIHandler,
 * TutorialHandler and FlipCount over simulated time. This covers setting up the chosen level, car,
 * sky and camera; the start delay or the tutorial; the countdown timer; parking and flip targets;
 * and completion rewards. Saved progress in PlayerPrefs is read back to check unlocks, coins,
 * stars and achievements. Level 1 is used for timer and parking, level 3 for crash and rain, and
 * level 5 for flip targets.
 */
using UnityEngine;
using Xunit;

/// <summary>A level's setup, start, tutorial, missions and completion.</summary>
public class LevelTests : GameTest
{
	static GameManager Game { get { return GameManager.staticscript; } }
	static UIHandler Ui { get { return UIHandler.staticscript; } }
	/// <summary>
	/// The name of the main texture on the skybox material, which changes with the level number.
	/// </summary>
	static string Sky { get { return Game.skyBoxes.GetComponent<Renderer> ().material.mainTexture.name; } }

	[Fact]
	public void TheLevelSceneSetsUpTheChosenLevelAndCar ()
	{
		Play (2, car: 2, seconds: 1.1f);
		// Exactly one level object and exactly one car are active, and they match level 2 and car
		// 2.
		Assert.Equal ("Level2", Assert.Single (Find<LevelManager> ().mg_levelDataArray, level => level.activeSelf).name);
		Assert.Equal ("Car2", Assert.Single (Game.mg_playerCarArray, car => car.activeSelf).name);
		Assert.Equal (new Vector3 (200, 0, 0), Car (2).transform.position);
		Assert.Equal ("Sky2", Sky);
		Assert.Same (Car (2), Find<RCC_Camera> ().playerCar);
		Assert.Equal ("Perform 2 Front Flips\n to finish this level", Ui.TargetText.text);
		Assert.True (Ui.Target_UI.activeSelf);
		// By 3.1 s the target panel is gone and the timer shows 0:59. AutoCam stays enabled until
		// some point between 3.1 and 5.1 s.
		Host.Advance (2f);
		Assert.False (Ui.Target_UI.activeSelf);
		Assert.Equal ("0:59", Game.mtext_timer.text);
		Assert.True (Find<AutoCam> ().enabled);
		Host.Advance (2f);
		Assert.False (Find<AutoCam> ().enabled);
	}

	[Fact]
	public void ARainLevelTurnsOnTheMainCamerasFirstChild ()
	{
		Play (3, seconds: 0.1f);
		Assert.Equal ("Sky3", Sky);
		Assert.True (Camera.main.transform.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void HelpShowsOnTheFirstRunOnly ()
	{
		// The first run shows both help images, and the second opening of the same level shows
		// neither.
		Play (1, seconds: 2.1f);
		Assert.True (Game.helpImage.enabled);
		Assert.True (Game.HelpImg2.gameObject.activeSelf);
		Play (1, seconds: 2.1f);
		Assert.False (Game.helpImage.enabled);
		Assert.False (Game.HelpImg2.gameObject.activeSelf);
	}

	[Fact]
	public void WithoutATutorialKeyPlayStartsThreeSecondsInWithItsMusic ()
	{
		// With no tutorial key saved, the key is written as 1. The state stays None until between
		// 2.9 and 3.1 s, when Gameplay begins with the in-game music playing.
		Play (1, seconds: 2.9f);
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables.sv_ipreftutorial));
		Assert.Equal (e_GameState.None, StaticVariables.enum_GameState);
		Host.Advance (0.2f);
		Assert.Equal (e_GameState.Gameplay, StaticVariables.enum_GameState);
		Assert.Same (SoundManager.staticscript.inGameMusic, SoundManager.staticscript.musicSource.clip);
		Assert.True (SoundManager.staticscript.musicSource.isPlaying);
	}

	[Fact]
	public void TheTutorialRunsAStepATapAndStartsPlayASecondAfterTheLast ()
	{
		// A saved 0 forces the tutorial, which holds the state at Tutorial instead of starting
		// play.
		PlayerPrefs.SetInt (StaticVariables.sv_ipreftutorial, 0);
		Play (1, seconds: 0.1f);
		TutorialHandler tutorial = Find<TutorialHandler> ();
		Assert.Equal (e_GameState.Tutorial, StaticVariables.enum_GameState);
		Assert.True (tutorial.mg_tutorialPage.activeSelf);
		// Each TutorialStart call moves one step. The first shows the accelerator instruction, the
		// third leaves an iTween on mg_btnD, and the fourth removes it and sets its scale to 4.
		tutorial.TutorialStart ();
		Assert.StartsWith ("Tap and Hold the Accelerator", tutorial.mtext_instructions.text);
		tutorial.TutorialStart ();
		tutorial.TutorialStart ();
		Assert.NotNull (tutorial.mg_btnD.GetComponent<iTween> ());
		tutorial.TutorialStart ();
		Assert.Null (tutorial.mg_btnD.GetComponent<iTween> ());
		Assert.Equal (new Vector3 (4, 4, 4), tutorial.mg_btnD.transform.localScale);
		// Steps six to nine finish the tutorial: they save the key as 1 and hide the page. Play
		// then starts between 0.9 and 1.1 s later.
		for (int step = 6; step <= 9; step++) tutorial.TutorialStart ();
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables.sv_ipreftutorial));
		Assert.False (tutorial.mg_tutorialPage.activeSelf);
		Host.Advance (0.9f);
		Assert.Equal (e_GameState.Tutorial, StaticVariables.enum_GameState);
		Host.Advance (0.2f);
		Assert.Equal (e_GameState.Gameplay, StaticVariables.enum_GameState);
		// After play has begun, the fuel and traffic instructions each reopen the page with their
		// own text.
		tutorial.FuelInstruction ();
		Assert.True (tutorial.mg_tutorialPage.activeSelf);
		Assert.Equal ("When your fuel is low Drive to the nearest Gas Station.", tutorial.mtext_instructions.text);
		tutorial.TrafficInstructions ();
		Assert.StartsWith ("Observe the traffic light", tutorial.mtext_instructions.text);
	}

	[Fact]
	public void TheTimerCountsDownAndFailsTheLevelOnceAtZero ()
	{
		Play (1);
		// After 15 s of play the timer reads 0:44. Another 45 s runs it out, which fails the level
		// and shows the fail UI.
		Host.Advance (15f);
		Assert.Equal ("0:44", Game.mtext_timer.text);
		Host.Advance (45f);
		Assert.Equal (e_GameState.LevelFail, StaticVariables.enum_GameState);
		Assert.True (Ui.mg_levelFailUI.activeSelf);
		Host.Advance (2f);
		// The fail sound plays exactly once even after two more seconds at zero.
		Assert.Single (SoundManager.staticscript.effectSource.oneShots, clip => clip == SoundManager.staticscript.levelFail);
	}

	[Fact]
	public void ACrashLevelHidesTheTimerAndNeverRunsOut ()
	{
		Play (3);
		Assert.False (Game.mtext_timer.transform.parent.gameObject.activeSelf);
		// A full 65 s passes, which is more than runs out level 1's timer, yet the state stays
		// Gameplay.
		Host.Advance (65f);
		Assert.Equal (e_GameState.Gameplay, StaticVariables.enum_GameState);
	}

	[Fact]
	public void ParkingMovesToTheNextPathUntilNoneAreLeft ()
	{
		Play (1);
		Host.Advance (10f);
		GameObject[] paths = Find<LevelManager> ().mg_levelDataArray [0].GetComponent<LevelData> ().mg_parkingPathArray;
		// With two parkings left, CheckIfParkingComplete returns false and switches from the first
		// path to the second. With none left it returns true.
		Game.mi_numberOfParkings = 2;
		Assert.False (Game.CheckIfParkingComplete ());
		Assert.False (paths [0].activeSelf);
		Assert.True (paths [1].activeSelf);
		// The timer reads 0:44 here after about 10 s of play, the same text the timer test reaches
		// after 15 s.
		Host.Advance (Frame);
		Assert.Equal ("0:44", Game.mtext_timer.text);
		Game.mi_numberOfParkings = 0;
		Assert.True (Game.CheckIfParkingComplete ());
	}

	[Fact]
	public void FlipCountersReadAgainstTheTargetsAndFinishOnceBothAreMet ()
	{
		Play (5, seconds: 0.1f);
		Assert.Equal ("FRONT FLIP : 0 / 2", Game.FrontFlipTxt.text);
		// The counts are set directly on the static fields. One frame lets the text and the finish
		// check catch up, and the level finishes only once both counts reach 2.
		GameManager.FrontFlipCount = 2;
		GameManager.BackFlipCount = 1;
		Host.Advance (Frame);
		Assert.Equal ("BACK FLIP : 1 / 2", Game.BackFlipText.text);
		Assert.False (GameManager.isLevelFinish);
		GameManager.BackFlipCount = 2;
		Host.Advance (Frame);
		Assert.True (GameManager.isLevelFinish);
	}

	[Fact]
	public void TheFlipBannerShowsTheFlipAndClearsItThreeSecondsLater ()
	{
		Play (1, seconds: 0.1f);
		FlipCount banner = FlipCount.Instance;
		// The banner starts at y 500 and slides to 280 within 0.5 s. By 3.1 s its text is cleared
		// and its image disabled.
		banner.ShowFlipText ();
		Assert.Equal ("FRONT FLIP +1", banner.Fliptext.text);
		Assert.Equal (500f, banner.transform.localPosition.y);
		Host.Advance (0.5f);
		Assert.Equal (280f, banner.transform.localPosition.y);
		Host.Advance (2.6f);
		Assert.Equal ("", banner.Fliptext.text);
		Assert.False (banner.GetComponent<UnityEngine.UI.Image> ().enabled);
	}

	[Fact]
	public void CompletingACrashLevelUnlocksTheNextAndPaysOnlyOnce ()
	{
		// Opening the menu first seeds the saved level string that completing a level then
		// updates.
		Open ("MenuScene");
		Play (3);
		Game.LevelComplete ();
		// Completing level 3 unlocks level 4 in both counts and marks the fourth character of the
		// level string. It also reports one achievement, freezes the car and pays 875 coins.
		Assert.Equal (4, PlayerPrefs.GetInt (StoreManager.LevelsUnlock));
		Assert.Equal (4, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.Equal ("100100000000000", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		Assert.Equal (new[] { "ThirdLevelComplete" }, AchievementHandler.staticscript.reports);
		Assert.True (Ui.mg_levelCompleteUI.activeSelf);
		Assert.True (Car (1).GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (875, Coins);
		Host.Advance (3.7f);
		Assert.Equal ("875", Ui.mtext_cashEarned.text);
		// A second LevelComplete neither pays nor reports again.
		Game.LevelComplete ();
		Assert.Equal (875, Coins);
		Assert.Single (AchievementHandler.staticscript.reports);
	}

	[Fact]
	public void LevelTwelveAndAllGoldStarsReportTheirAchievements ()
	{
		// Three stars saved for levels 1 to 24, followed by completing level 12, reports both
		// achievements in this order.
		for (int level = 1; level < 25; level++) PlayerPrefs.SetInt (StaticVariables._levelStarsData + level, 3);
		Play (12);
		Game.LevelComplete ();
		Assert.Equal (new[] { "TwelveLevelsComplete", "AllLevelsGoldMedal" }, AchievementHandler.staticscript.reports);
	}

	[Fact]
	public void StarCheckKeepsTheBestStarCount ()
	{
		Play (4, seconds: 0.1f);
		// A lower star count does not overwrite a higher saved one, while a higher count does.
		Game.StarCheck (2);
		Game.StarCheck (1);
		Assert.Equal (2, PlayerPrefs.GetInt (StaticVariables._levelStarsData + 4));
		Game.StarCheck (3);
		Assert.Equal (3, PlayerPrefs.GetInt (StaticVariables._levelStarsData + 4));
	}
}
