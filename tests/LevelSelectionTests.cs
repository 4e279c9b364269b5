/*
 * Checks LevelSelection against the unlock count saved under StoreManager.LevelsUnlock. That count
 * decides the scroll page, which locks show, and whether the unlock button appears. Choosing a
 * level sets the current level and moves to CarSelection, or, when the level is locked, records a
 * BuyItem request and stays on this screen. Swipes are simulated with mouse presses one frame
 * apart and read from SwipeControl.mee.currentValue.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level selection screen and choosing a level.</summary>
public class LevelSelectionTests : GameTest
{
	/// <summary>
	/// Returns the Image under the Text of the object named Level plus the number. In these tests
	/// it is enabled for locked levels and disabled for open ones.
	/// </summary>
	static Image Lock (int level) { return Named ("Level" + level).GetComponentInChildren<Text> ().GetComponentInChildren<Image> (); }

	[Fact]
	public void FreshInstallShowsTheFirstPageWithOnlyLevelOneOpen ()
	{
		Open ("LevelSelection");
		LevelSelection screen = LevelSelection.Instance;
		// Opening the screen on a fresh install leaves the unlock count at 1.
		Assert.Equal (1, PlayerPrefs.GetInt (StoreManager.LevelsUnlock));
		Assert.Equal (-631.5f, screen.Content.transform.position.x);
		Assert.False (Lock (1).enabled);
		// An open level's label is empty, while a locked level shows its number.
		Assert.Equal ("", screen.AllLevels [0].GetComponentInChildren<Text> ().text);
		Assert.True (Lock (2).enabled);
		Assert.Equal ("2", screen.AllLevels [1].GetComponentInChildren<Text> ().text);
		Assert.Equal ("0", screen.TotalCoins.text);
		Assert.True (screen.UnlockBtn.activeSelf);
	}

	/// <summary>
	/// With 5 unlocked the unlock button still shows, and with 10 it is hidden. Each x is the
	/// content position expected for that count.
	/// </summary>
	[Theory]
	[InlineData (5, -1903f, true)]
	[InlineData (10, -4448f, false)]
	public void UnlockCountPicksThePageAndHidesTheUnlockButtonFromTen (int unlocked, float x, bool unlockShown)
	{
		PlayerPrefs.SetInt (StoreManager.LevelsUnlock, unlocked);
		Open ("LevelSelection");
		Assert.Equal (x, LevelSelection.Instance.Content.transform.position.x);
		Assert.Equal (unlockShown, LevelSelection.Instance.UnlockBtn.activeSelf);
		// The last unlocked level is open and the next one is locked, so the boundary follows the
		// saved count.
		Assert.False (Lock (unlocked).enabled);
		Assert.True (Lock (unlocked + 1).enabled);
	}

	[Fact]
	public void AnUnlockedLevelGoesToCarSelection ()
	{
		Open ("LevelSelection");
		LevelSelection.Instance.ChooseLevel (1);
		Assert.Equal (1, LevelSelection.CurrentLevel);
		Assert.Equal (1, StaticVariables.sv_ilevelSelected);
		Settle ();
		Assert.Equal ("CarSelection", Host.Scene);
	}

	[Fact]
	public void ALockedLevelAsksToBuyAndLoadsNothing ()
	{
		Open ("LevelSelection");
		// Level 3 is locked on a fresh install. CurrentLevel therefore keeps the 2 that the base
		// constructor set, and a buy request for the levels unlock is recorded.
		LevelSelection.Instance.ChooseLevel (3);
		Settle ();
		Assert.Equal ("LevelSelection", Host.Scene);
		Assert.Equal (2, LevelSelection.CurrentLevel);
		Assert.Contains ("BuyItem " + ShopCategory.LevelsUnlock, AdManager.instance.asked);
	}

	[Fact]
	public void StoreButtonsOpenAndCloseTheStoreAndHomeGoesToTheMenu ()
	{
		Open ("LevelSelection");
		UIInputHandler input = Find<UIInputHandler> ();
		input.InputRecieved ("LevelStore");
		Assert.True (LevelSelection.Instance._storepage.gameObject.activeSelf);
		input.InputRecieved ("CloseStoreLevel");
		Assert.False (LevelSelection.Instance._storepage.gameObject.activeSelf);
		LevelSelection.Instance.Home ();
		Settle ();
		Assert.Equal ("MenuScene", Host.Scene);
	}

	[Fact]
	public void UnlockAllLevelsSetsFifteenAndReloads ()
	{
		Open ("LevelSelection");
		LevelSelection before = LevelSelection.Instance;
		// UNLOCK_ALL_LEVELS reloads the scene, so Instance is a new object, scrolled to the page
		// for 15 unlocked levels with level 15 open.
		LevelSelection.UNLOCK_ALL_LEVELS ();
		Settle ();
		Assert.NotSame (before, LevelSelection.Instance);
		Assert.Equal (-5714f, LevelSelection.Instance.Content.transform.position.x);
		Assert.False (Lock (15).enabled);
	}

	[Fact]
	public void LevelSelectOpensTheSwipedLevelWhenTheSavedCountAllows ()
	{
		Open ("LevelSelection");
		// A swipe of +200 leaves the value at 0, and a swipe of -200 moves it to 1.
		Swipe (200);
		Assert.Equal (0, SwipeControl.mee.currentValue);
		Swipe (-200);
		Assert.Equal (1, SwipeControl.mee.currentValue);
		UIInputHandler input = Find<UIInputHandler> ();
		// With the saved level count at 1, LevelSelect stays on this screen. Raising both counts
		// to 2 selects level 2, one more than the swiped value, and moves to CarSelection.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, 1);
		input.InputRecieved ("LevelSelect");
		Settle ();
		Assert.Equal ("LevelSelection", Host.Scene);
		PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, 2);
		PlayerPrefs.SetInt (StoreManager.LevelsUnlock, 2);
		input.InputRecieved ("LevelSelect");
		Assert.Equal (2, StaticVariables.sv_ilevelSelected);
		Settle ();
		Assert.Equal ("CarSelection", Host.Scene);
	}

	/// <summary>
	/// Presses at x 500 and releases 'distance' further along, with a frame after each so the swipe
	/// is read across two updates.
	/// </summary>
	static void Swipe (float distance)
	{
		Input.PressMouse (0, true, new Vector3 (500, 300, 0));
		Host.Advance (Frame);
		Input.PressMouse (0, false, new Vector3 (500 + distance, 300, 0));
		Host.Advance (Frame);
	}
}
