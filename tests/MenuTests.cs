/*
 * Opens MenuScene and the other screens to check the menu controllers. It covers the first-run
 * PlayerPrefs defaults and the MenuManager_New slide and page animations. It also covers
 * UIInputHandler buttons, which are gated by StaticVariables.enum_MenuState, and coin changes,
 * which update both the saved money and the text on whichever screen is open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu, daily bonus, menu buttons and coins.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Looked up on each access because every Open replaces the scene.
	/// </summary>
	static UIInputHandler Input { get { return Find<UIInputHandler> (); } }

	[Fact]
	public void FirstRunSeedsTheDefaultsAndOpensTheMenuPage ()
	{
		Open ("MenuScene");
		string[] videos = { StaticVariables.sv_videoCount, StaticVariables.sv_videoCount2, StaticVariables.sv_videoCount3,
			StaticVariables.sv_videoCount4, StaticVariables.sv_videoCount5, StaticVariables.sv_videoCount6,
			StaticVariables.sv_videoCount7, StaticVariables.sv_videoCount8, StaticVariables.sv_videoCount9 };
		// On a first run the nine video counters are seeded with these values.
		Assert.Equal (new[] { 2, 3, 4, 5, 7, 7, 8, 9, 10 }, videos.Select (key => PlayerPrefs.GetInt (key)));
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.Equal (0, PlayerPrefs.GetInt (StaticVariables.sv_helpShow));
		Assert.Equal ("100000000000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal ("100000000000000", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		// Only the start of the watch-video string is checked.
		Assert.StartsWith ("3,3,", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionWatchVideoArray));
		Assert.Equal ("false", PlayerPrefs.GetString (StaticVariables.sv_shareBtn2));
		Assert.Equal (e_MenuState.Menu, StaticVariables.enum_MenuState);
		Assert.False (Named ("StorePage").activeSelf);
		Assert.True (MenuPage.Instance.gameObject.activeSelf);
		Assert.Equal ("0", MenuPage.Instance.TotalCoins.text);
	}

	[Fact]
	public void ExistingSavedValuesAreKept ()
	{
		// Values saved before the menu opens survive its first-run seeding.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 750);
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "110000000000000");
		Open ("MenuScene");
		Assert.Equal ("110000000000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal ("750", MenuPage.Instance.TotalCoins.text);
	}

	[Fact]
	public void DailyBonusSlidesInAndClaimingSlidesItAwayThenShowsTheMenu ()
	{
		Open ("MenuScene");
		Transform bonus = MenuManager_New.staticscript.script_dailyBonus.transform;
		// The bonus panel reaches the origin within 1.1 s. Claiming it slides the panel to y 1000
		// and brings the hidden menu page back between 0.9 and 1.1 s.
		MenuManager_New.staticscript.DailyBonusIn ();
		Host.Advance (1.1f);
		Assert.Equal (Vector3.zero, bonus.localPosition);
		MenuPage.Instance.gameObject.SetActive (false);
		MenuManager_New.staticscript.onDailyBonusClaim ();
		Host.Advance (0.9f);
		Assert.False (MenuPage.Instance.gameObject.activeSelf);
		Host.Advance (0.2f);
		Assert.True (MenuPage.Instance.gameObject.activeSelf);
		Assert.Equal (new Vector3 (0, 1000, 0), bonus.localPosition);
	}

	[Fact]
	public void PlayGoesToLevelSelectionThroughTheLoadingScene ()
	{
		Open ("MenuScene");
		// For one frame the open scene is LoadScene, before LevelSelection arrives.
		MenuPage.Instance.Play ();
		Host.Advance (Frame);
		Assert.Equal ("LoadScene", Host.Scene);
		Settle ();
		Assert.Equal ("LevelSelection", Host.Scene);
	}

	[Fact]
	public void StoreOpensOnlyFromTheMenuAndMenuHomeClosesByState ()
	{
		Open ("MenuScene");
		GameObject store = Named ("StorePage"), settings = Named ("SettingPage");
		// Store is refused while Settings is open. MenuHome returns the state to Menu between 1.7
		// and 1.9 s, after which Store opens between 0.1 and 0.2 s. In state Store, MenuHome
		// closes the store at once.
		Input.InputRecieved ("Settings");
		Assert.True (settings.activeSelf);
		Input.InputRecieved ("Store");
		Host.Advance (0.3f);
		Assert.False (store.activeSelf);
		Input.InputRecieved ("MenuHome");
		Host.Advance (1.7f);
		Assert.Equal (e_MenuState.Settings, StaticVariables.enum_MenuState);
		Host.Advance (0.2f);
		Assert.Equal (e_MenuState.Menu, StaticVariables.enum_MenuState);
		Input.InputRecieved ("Store");
		Host.Advance (0.1f);
		Assert.False (store.activeSelf);
		Host.Advance (0.1f);
		Assert.True (store.activeSelf);
		StaticVariables.enum_MenuState = e_MenuState.Store;
		Input.InputRecieved ("MenuHome");
		Assert.False (store.activeSelf);
	}

	[Fact]
	public void SettingsCloseHidesThePanelAndReturnsToTheMenu ()
	{
		Open ("MenuScene");
		Input.InputRecieved ("Settings");
		Assert.Equal (e_MenuState.Settings, StaticVariables.enum_MenuState);
		Input.InputRecieved ("SettingsClose");
		Assert.False (Named ("SettingPage").activeSelf);
		Assert.Equal (e_MenuState.Menu, StaticVariables.enum_MenuState);
	}

	[Fact]
	public void MenuOutPopsTheMenuOutAndSlidesTheButtonsAway ()
	{
		Open ("MenuScene");
		// Within 1.2 s the menu has scaled to zero and each of the four buttons has reached its
		// out position.
		MenuManager_New.staticscript.MenuOut ();
		Host.Advance (1.2f);
		Assert.Equal (Vector3.zero, MenuManager_New.staticscript.script_menuUI.transform.localScale);
		MenuButtonSlideHandler buttons = MenuButtonSlideHandler.staticscript;
		for (int i = 0; i < 4; i++)
			Assert.Equal ((Vector3)buttons.mv_outPositions [i], buttons.script_menuButtons [i].transform.localPosition);
	}

	[Fact]
	public void PageButtonsOpenTheirPages ()
	{
		Open ("MenuScene");
		MenuPage.Instance.OpenStorePage ();
		MenuPage.Instance.OpenSettingPage ();
		MenuManager_New.staticscript.SalePageIn ();
		Assert.All (new[] { "StorePage", "SettingPage", "SalePage" }, page => Assert.True (Named (page).activeSelf));
	}

	[Fact]
	public void MainMenuStateIgnoresEveryNameAndUnknownNamesDoNothing ()
	{
		Open ("MenuScene");
		// In MainMenu state even a known name is ignored. Names are also matched case-sensitively,
		// so lowercase settings does nothing.
		StaticVariables.enum_MenuState = e_MenuState.MainMenu;
		Input.InputRecieved ("Settings");
		Assert.False (Named ("SettingPage").activeSelf);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
		Input.InputRecieved ("settings");
		Host.Advance (0.2f);
		Assert.False (Named ("SettingPage").activeSelf);
		Assert.Equal ("MenuScene", Host.Scene);
	}

	[Fact]
	public void AddedCoinsAreSavedAndShownOnTheOpenScreen ()
	{
		Open ("CarSelection");
		// Either coin call saves the new total and refreshes the open screen's text: 250, then 250
		// - 50 = 200, then 200 + 100 = 300.
		StoreManager.ADDCOINS (250);
		Assert.Equal ("250", CarSelectionUIHandler.staticscript.mtext_playerMoney.text);
		Assert.Equal (250, CarSelectionUIHandler.staticscript._moneyEarned);
		Open ("LevelSelection");
		MenuManager_New.AddCoins (-50);
		Assert.Equal ("200", LevelSelection.Instance.TotalCoins.text);
		Play (1, seconds: 0.1f);
		StoreManager.ADDCOINS (100);
		Assert.Equal ("300", UIHandler.staticscript.mtext_playerMoney.text);
		Assert.Equal (300, Coins);
	}

	[Fact]
	public void Video200PaysOnlyWhenTheVideoReportsAReward ()
	{
		Open ("MenuScene");
		// With no reward reported, Video200 pays nothing. Once rewardGranted is set, it pays 1000.
		Input.InputRecieved ("Video200");
		Assert.Equal (0, Coins);
		AdManager.instance.rewardGranted = true;
		Input.InputRecieved ("Video200");
		Assert.Equal (1000, Coins);
	}
}
