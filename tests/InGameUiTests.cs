/*
 * Checks the in-level and menu UI through UIHandler, UIInputHandler and ButtonClickAnimation. Most
 * buttons are driven by name through UIInputHandler.InputRecieved, which maps a string to an
 * action such as pausing or loading a scene. Scene changes are read after Settle, and animated
 * effects are read as scales and alphas at chosen moments of simulated time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Pause, in-game messages, the scene buttons and button feedback.</summary>
public class InGameUiTests : GameTest
{
	static UIHandler Ui { get { return UIHandler.staticscript; } }
	/// <summary>
	/// Found by type on each access, so it always refers to the handler in the scene that is
	/// currently open.
	/// </summary>
	static UIInputHandler Input { get { return Find<UIInputHandler> (); } }

	[Fact]
	public void PauseStopsTheCarAndResumeReleasesItAndRestoresThePlayAreaInSteps ()
	{
		Play (1);
		Rigidbody body = Car (1).GetComponent<Rigidbody> ();
		body.velocity = new Vector3 (0, 0, 12);
		Image panel = Ui.mg_pauseUI.GetComponent<Image> ();
		// Pausing clears the velocity set above and makes the body kinematic, and it hides the
		// play area at once.
		Input.InputRecieved ("Pause");
		Assert.Equal (Vector3.zero, body.velocity);
		Assert.True (body.isKinematic);
		Assert.False (Ui.mg_playArea.activeSelf);
		// After 0.6 s the pause panel has faded in to alpha 0.75.
		Host.Advance (0.6f);
		Assert.Equal (0.75f, panel.color.a);
		Input.InputRecieved ("Resume");
		Assert.False (body.isKinematic);
		// Resuming restores physics at once, but the UI comes back in steps. The panel fades to 0
		// within 0.9 s, the pause UI is hidden by 1.1 s, and the play area returns only between
		// 1.1 and 1.3 s.
		Host.Advance (0.9f);
		Assert.Equal (0f, panel.color.a);
		Assert.True (Ui.mg_pauseUI.activeSelf);
		Host.Advance (0.2f);
		Assert.False (Ui.mg_pauseUI.activeSelf);
		Assert.False (Ui.mg_playArea.activeSelf);
		Host.Advance (0.2f);
		Assert.True (Ui.mg_playArea.activeSelf);
	}

	[Fact]
	public void ParkBetterMessagePopsInOnceAndShrinksThreeSecondsLater ()
	{
		Play (1, seconds: 0.1f);
		Ui.ParkBetterMessageIn ("Park inside the lines");
		Host.Advance (0.1f);
		// A second message 0.1 s later replaces the text but adds no second iTween, so only one
		// pop-in runs.
		Ui.ParkBetterMessageIn ("Straighten up");
		Assert.Equal ("Straighten up", Ui.mtext_warningText.text);
		Assert.Single (Ui.mg_parkBetterUI.GetComponents<iTween> ());
		// 3.1 s after the second message the popup is still at full size, and by 3.6 s it has
		// shrunk to zero.
		Host.Advance (3.1f);
		Assert.Equal (Vector3.one, Ui.mg_parkBetterUI.transform.localScale);
		Host.Advance (0.5f);
		Assert.Equal (Vector3.zero, Ui.mg_parkBetterUI.transform.localScale);
	}

	[Fact]
	public void StuntButtonsSwapWithTheControlsAndMoreGamesAsksTheAdService ()
	{
		Play (1, seconds: 0.1f);
		Ui.ShowStuntButtons ();
		Assert.True (Ui.StunsButtons.activeSelf);
		Assert.False (Ui.ControllButtons.activeSelf);
		Ui.HideStuntButtons ();
		Assert.False (Ui.StunsButtons.activeSelf);
		Assert.True (Ui.ControllButtons.activeSelf);
		Ui.MoreGames ();
		Assert.Contains ("ShowMoreGames", AdManager.instance.asked);
	}

	/// <summary>
	/// Each row pairs a name passed to InputRecieved with the scene it loads when pressed from
	/// level 1.
	/// </summary>
	[Theory]
	[InlineData ("Next", "LevelSelection")]
	[InlineData ("Home", "MenuScene")]
	[InlineData ("Upgrade", "CarSelection")]
	[InlineData ("LevelSelection", "LevelSelection")]
	[InlineData ("LevelBack", "CarSelection")]
	[InlineData ("CarBack", "LevelSelection")]
	[InlineData ("Play", "CarSelection")]
	public void SceneButtonsLoadTheirScenes (string button, string scene)
	{
		Play (1, seconds: 0.1f);
		Input.InputRecieved (button);
		Settle ();
		Assert.Equal (scene, Host.Scene);
	}

	[Fact]
	public void NextAfterLevelTwentyFiveGoesToTheMenu ()
	{
		Play (1, seconds: 0.1f);
		// Changing the selected level to 25 after the level has opened makes Next lead to the menu
		// rather than to level selection.
		StaticVariables.sv_ilevelSelected = 25;
		Input.InputRecieved ("Next");
		Settle ();
		Assert.Equal ("MenuScene", Host.Scene);
	}

	[Fact]
	public void RetryAndTheGotoButtonsLoadTheirScenes ()
	{
		// The NotSame check shows that Retry reloaded DesertTheme with a new GameManager rather
		// than keeping the old one.
		Play (4, seconds: 0.1f);
		GameManager before = GameManager.staticscript;
		Input.Retry ();
		Settle ();
		Assert.NotSame (before, GameManager.staticscript);
		Assert.Equal ("DesertTheme", Host.Scene);
		Input.GotoUpgrade ();
		Settle ();
		Assert.Equal ("CarSelection", Host.Scene);
		Input.GotoLevels ();
		Settle ();
		Assert.Equal ("LevelSelection", Host.Scene);
		Input.GotoMenu ();
		Settle ();
		Assert.Equal ("MenuScene", Host.Scene);
	}

	[Fact]
	public void TheRetryNameWorksOnlyForThemesOneAndTwo ()
	{
		Open ("MenuScene");
		// With theme 3, Retry leaves the menu open. With theme 1 the same name loads DesertTheme.
		StaticVariables.sv_iThemeNumber = 3;
		Input.InputRecieved ("Retry");
		Settle ();
		Assert.Equal ("MenuScene", Host.Scene);
		StaticVariables.sv_iThemeNumber = 1;
		Input.InputRecieved ("Retry");
		Settle ();
		Assert.Equal ("DesertTheme", Host.Scene);
	}

	[Fact]
	public void PressingAButtonBouncesItFlashesItsOverlayAndPlaysTheSound ()
	{
		Open ("MenuScene");
		var button = Named ("Btn_Play").GetComponent<ButtonClickAnimation> ();
		// At 0.2 s after a press in menu state, the scale is above 1.01, the overlay alpha is
		// above 0.1, and the button sound has played exactly once.
		button.OnPointerDown (new PointerEventData (null));
		Host.Advance (0.2f);
		Assert.True (button.transform.localScale.x > 1.01f);
		Assert.True (button.mImg_overlay.color.a > 0.1f);
		Assert.Equal (new[] { SoundManager.staticscript.buttonSound }, SoundManager.staticscript.effectSource.oneShots);
		// By 1.4 s the bounce and the flash have both ended.
		Host.Advance (1.2f);
		Assert.Equal (Vector3.one, button.transform.localScale);
		Assert.Equal (0f, button.mImg_overlay.color.a);
	}

	[Fact]
	public void NoFeedbackWhenNotInteractableOrInStateNoneAndDisablingResetsTheScale ()
	{
		Open ("MenuScene");
		var button = Named ("Btn_Play").GetComponent<ButtonClickAnimation> ();
		button.GetComponent<Button> ().interactable = false;
		// Neither this press nor the one in state None may start an iTween or play a sound.
		button.OnPointerDown (null);
		button.GetComponent<Button> ().interactable = true;
		StaticVariables.enum_MenuState = e_MenuState.None;
		button.OnPointerDown (null);
		Assert.Null (button.GetComponent<iTween> ());
		Assert.Empty (SoundManager.staticscript.effectSource.oneShots);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
		button.OnPointerDown (null);
		Host.Advance (0.2f);
		// Disabling the button in the middle of a bounce must leave its scale at one.
		button.gameObject.SetActive (false);
		Assert.Equal (Vector3.one, button.transform.localScale);
	}
}
