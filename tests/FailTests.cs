/*
 * Drives a level's fail flow through GameManager. Each test opens a level with Play and calls
 * PreLevelFail, then waits, continues through RewardVideoAndGo, closes the popup, or calls
 * LevelFail. It then reads StaticVariables.enum_GameState and the UI objects. Moments are checked
 * by advancing simulated time to just short of an expected time and then just past it.
 */
using UnityEngine;
using Xunit;

/// <summary>The pre-fail popup, continuing, and the level fail screen.</summary>
public class FailTests : GameTest
{
	/// <summary>
	/// Read again on each access, because a reload creates a new GameManager, as the reload test
	/// shows with NotSame.
	/// </summary>
	static GameManager Game { get { return GameManager.staticscript; } }

	[Fact]
	public void PreFailShowsThePopupAndFailsTheLevelFiveSecondsLater ()
	{
		Play (1);
		Game.PreLevelFail ();
		Assert.True (Game.mg_preLevelFailUI.activeSelf);
		// Advancing 4.9 s and then 0.2 s brackets the five-second mark: the state is still
		// Gameplay at 4.9 s and is LevelFail by 5.1 s.
		Host.Advance (4.9f);
		Assert.Equal (e_GameState.Gameplay, StaticVariables.enum_GameState);
		Host.Advance (0.2f);
		Assert.Equal (e_GameState.LevelFail, StaticVariables.enum_GameState);
		Assert.False (Game.mg_preLevelFailUI.activeSelf);
	}

	[Fact]
	public void ContinuingPutsTheCarAndTrailerAtTheirSavePointsHeldForASecondAndStopsTheCountdown ()
	{
		Play (1, car: 2);
		var savePoint = new GameObject ("SavePoint").transform;
		savePoint.position = new Vector3 (5, 6, 7);
		SavePointHandler._instance.LastSavePointTransform = savePoint;
		var trailerPoint = new GameObject ("TrailerSavePoint").transform;
		trailerPoint.position = new Vector3 (5, 6, 3);
		SavePointHandler._instance.LastSavePointTransformTrailer = trailerPoint;
		// When this is set, RewardVideoAndGo continues the level. When it is left unset, as in the
		// declining test, the same call fails the level.
		Game.checkLevelFailVideo = true;
		Game.PreLevelFail ();
		Host.Advance (0.5f);
		Game.RewardVideoAndGo ();
		var car = Car (2).GetComponent<RCC_CarControllerV3> ();
		// Car 2 pairs with index 1 of the trailer array, just as Car(2) reads index 1 of
		// mg_playerCarArray.
		var joint = Game.mg_playerCarArrayTrailer [1].GetComponent<ConfigurableJoint> ();
		Assert.False (Game.mg_preLevelFailUI.activeSelf);
		Assert.Equal (savePoint.position, car.transform.position);
		Assert.Equal (trailerPoint.position, joint.transform.position);
		// Right after continuing, the car is held in place: gravity is off, the handbrake is at
		// 1000000, and the trailer joint is locked.
		Assert.False (car.GetComponent<Rigidbody> ().useGravity);
		Assert.Equal (1000000f, car.handbrakeInput);
		Assert.Equal (ConfigurableJointMotion.Locked, joint.angularXMotion);
		// At 0.25 s the joint is loosened to Limited while gravity stays off. By 1.05 s gravity is
		// back and the handbrake is 0.
		Host.Advance (0.25f);
		Assert.Equal (ConfigurableJointMotion.Limited, joint.angularXMotion);
		Assert.False (car.GetComponent<Rigidbody> ().useGravity);
		Host.Advance (0.8f);
		Assert.True (car.GetComponent<Rigidbody> ().useGravity);
		Assert.Equal (0f, car.handbrakeInput);
		// Together with the earlier waits, this passes the five seconds after which the popup
		// would have failed the level, so staying in Gameplay shows the countdown was stopped.
		Host.Advance (5f);
		Assert.Equal (e_GameState.Gameplay, StaticVariables.enum_GameState);
	}

	[Fact]
	public void ContinuingWithoutASavePointReloadsTheLevel ()
	{
		Play (1);
		GameManager before = Game;
		Game.checkLevelFailVideo = true;
		Game.PreLevelFail ();
		Game.RewardVideoAndGo ();
		// One frame lets the reload finish.
		Host.Advance (Frame);
		Assert.Equal ("DesertTheme", Host.Scene);
		Assert.NotSame (before, Game);
	}

	[Fact]
	public void DecliningOrClosingThePopupFailsTheLevel ()
	{
		Play (1);
		Game.PreLevelFail ();
		Game.RewardVideoAndGo ();
		Assert.Equal (e_GameState.LevelFail, StaticVariables.enum_GameState);
		// Reopening the level gives the close-button path a fresh popup.
		Play (1);
		Game.PreLevelFail ();
		Named ("LevelFail").GetComponent<LevelFailTween> ().CloseButtonClicked ();
		Assert.Equal (e_GameState.LevelFail, StaticVariables.enum_GameState);
	}

	[Fact]
	public void LevelFailShowsTheFailScreenWhichSlidesInAndPopsItsBadge ()
	{
		// Money saved before the level opens is what the fail screen shows as its coin total.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 420);
		Play (1);
		Game.PreLevelFail ();
		Game.LevelFail ();
		LevelFailTween fail = LevelFailTween.staticscript;
		AudioSource effects = SoundManager.staticscript.effectSource;
		Assert.Equal (e_GameState.LevelFail, StaticVariables.enum_GameState);
		Assert.True (UIHandler.staticscript.mg_levelFailUI.activeSelf);
		Assert.False (Game.mg_preLevelFailUI.activeSelf);
		Assert.False (SoundManager.staticscript.musicSource.isPlaying);
		Assert.Equal ("420", fail.TotalCoins.text);
		Assert.Contains ("RunActions LF 1", AdManager.instance.asked);
		// By 0.4 s one effect has played, and by 0.6 s a second has played while the badge image
		// fades toward alpha 0. After 1.5 s more, the panel and retry button sit at their target
		// positions and the badge is at full scale, fading back to 1.
		Host.Advance (0.4f);
		Assert.Single (effects.oneShots);
		Host.Advance (0.2f);
		Assert.Equal (2, effects.oneShots.Count);
		Assert.Equal (0f, fail.mg_fail.GetComponent<UnityEngine.UI.Image> ().crossFadeTarget);
		Host.Advance (1.5f);
		Assert.Equal ((Vector3)fail.mv_Panel, fail.script_Panel.transform.localPosition);
		Assert.Equal ((Vector3)fail.mv_retry, fail.script_retry.transform.localPosition);
		Assert.Equal (Vector3.one, fail.mg_fail.transform.localScale);
		Assert.Equal (1f, fail.mg_fail.GetComponent<UnityEngine.UI.Image> ().crossFadeTarget);
		Assert.Equal (e_MenuState.LevelFail, StaticVariables.enum_MenuState);
		fail.ShowStorePage ();
		Assert.True (fail._storepage.gameObject.activeSelf);
	}
}
