/*
 * Declares the game's state enums and one static class. The class holds the PlayerPrefs key names
 * and fields that, being static, outlive every scene load.
 */
using UnityEngine;

public enum e_GameState { None, Tutorial, Gameplay, LevelComplete, LevelFail }
/// <summary>
/// SettingsButtonHandler switches the menu state between Settings and Menu.
/// </summary>
public enum e_MenuState { None, MainMenu, Menu, Settings, Store, CarSelection, LevelFail }
/// <summary>
/// Scenes makes every third level Crash and the rest TimerBased.
/// </summary>
public enum e_MissionType { TimerBased, Crash }
public enum e_SCENE_STATE { CarSelection }

/// <summary>
/// PlayerPrefs keys and the state that outlives a scene load.
/// </summary>
public static class StaticVariables
{
	// PlayerPrefs keys
	public const string sv_iprefLevels = "Levels";
	public const string sv_iprefMoneyEarned = "MoneyEarned";
	public const string sv_prefVehiclesBought = "VehiclesBought";
	public const string sv_videoCount = "VideoCount";
	public const string sv_videoCount2 = "VideoCount2";
	public const string sv_videoCount3 = "VideoCount3";
	public const string sv_videoCount4 = "VideoCount4";
	public const string sv_videoCount5 = "VideoCount5";
	public const string sv_videoCount6 = "VideoCount6";
	public const string sv_videoCount7 = "VideoCount7";
	public const string sv_videoCount8 = "VideoCount8";
	public const string sv_videoCount9 = "VideoCount9";
	public const string sv_helpShow = "HelpShow";
	public const string sv_ipreftutorial = "Tutorial";
	/// <summary>
	/// This key holds one character per level, and '1' at index level - 1 marks that level
	/// unlocked.
	/// </summary>
	public const string sv_LevelSelectionArray = "LevelSelectionArray";
	public const string sv_LevelSelectionWatchVideoArray = "LevelSelectionWatchVideoArray";
	public const string sv_shareBtn1 = "ShareBtn1";
	public const string sv_shareBtn2 = "ShareBtn2";
	// followed by the level number
	public const string _levelStarsData = "LevelStars";

	/// <summary>
	/// Host.Reset clears PlayerPrefs but leaves these fields as they are.
	/// </summary>
	public static e_GameState enum_GameState;
	public static e_MenuState enum_MenuState;
	public static e_SCENE_STATE mCurrentScene;

	public static int sv_ilevelSelected;
	// 1-based, like CameraHandler's car index
	public static int sv_iselectedCar = 1;
	// the scene that LoadScene opens
	public static string sv_sLoadScene;
	public static int sv_iInitialLevel;
	public static int sv_iThemeNumber;
}
