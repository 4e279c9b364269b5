/*
 * Builds every scene in code, the way the editor's scene files would, and registers each builder
 * with Host under its scene name. Scene wraps each builder so a scene gets the four shared
 * managers first, then its own objects, and last FillUnsetFields. FillUnsetFields gives every
 * public object field still left null a new object of its own, so scripts find no null references
 * when they start. Host runs a builder only while it loads that scene, with its building flag set,
 * so no Awake or OnEnable fires until the whole scene exists. The Game builder reads
 * StaticVariables.sv_iselectedCar, so that value must lie in 1..CarCount before a theme scene
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds the scenes that the game loads, as the editor's scene files would: the objects, the
/// game's scripts on them and their inspector fields. AdManager, SoundManager and
/// AchievementHandler are in every scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// CarCount sizes the car arrays and LevelCount the level arrays; the cost table in
	/// CarSelection has exactly 15 entries to match CarCount.
	/// </summary>
	public const int CarCount = 15, LevelCount = 15;

	/// <summary>
	/// Host counts build indexes in registration order, so MenuScene is index 0 and the three
	/// themes are 4, 5 and 6; registering a name again replaces its builder but keeps its index.
	/// </summary>
	public static void Register ()
	{
		Scene ("MenuScene", Menu);
		// This scene builds only the shared managers, then asks for the scene whose name
		// sv_sLoadScene holds.
		Scene ("LoadScene", () => UnityEngine.SceneManagement.SceneManager.LoadScene (StaticVariables.sv_sLoadScene));
		Scene ("LevelSelection", LevelSelectionScreen);
		Scene ("CarSelection", CarSelection);
		foreach (string theme in new[] { "DesertTheme", "SnowTheme", "NightTheme" }) Scene (theme, Game);
	}

	/// <summary>
	/// The shared managers are added before build, so they come first in Host.Objects.
	/// FillUnsetFields runs last, so it leaves alone every field that build has already set.
	/// </summary>
	static void Scene (string name, Action build)
	{
		Host.RegisterScene (name, () => {
			Add<AdManager> ("AdManager");
			Add<SoundManager> ("SoundManager");
			Add<AchievementHandler> ("AchievementHandler");
			Add<EventSystemChecker> ("EventSystemChecker");
			build ();
			FillUnsetFields ();
		});
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent.transform);
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	// Every script's unset object field gets a fresh object of its own, a child named after the
	// field; transforms are targets and save points, set by hand or left empty.
	static void FillUnsetFields ()
	{
		// Fresh adds new child objects to Host.Objects while this loop runs. Looping by index lets
		// the loop reach those new objects and fill their scripts' fields too, where a foreach
		// over the growing list would throw.
		for (int i = 0; i < Host.Objects.Count; i++) {
			GameObject owner = Host.Objects [i];
			foreach (MonoBehaviour script in owner.GetComponents<MonoBehaviour> ())
				foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					if (typeof (UnityEngine.Object).IsAssignableFrom (field.FieldType) && field.FieldType != typeof (Transform) && field.GetValue (script) == null)
						field.SetValue (script, Fresh (field.FieldType, field.Name, owner));
		}
	}

	static UnityEngine.Object Fresh (Type type, string name, GameObject owner)
	{
		// A GameObject field gets a child object named after the field, and a component field gets
		// a child carrying that component. Anything else, such as an AudioClip or a Texture, is
		// created on its own through its parameterless constructor. For example,
		// SoundManager.musicSource becomes a child "musicSource" with an AudioSource, and
		// inGameMusic becomes an AudioClip named "inGameMusic".
		if (type == typeof (GameObject)) return Obj (name, owner);
		if (typeof (Component).IsAssignableFrom (type)) return Obj (name, owner).AddComponent (type);
		var asset = (UnityEngine.Object)Activator.CreateInstance (type);
		asset.name = name;
		return asset;
	}

	static void Menu ()
	{
		GameObject canvas = Obj ("Canvas");
		var menu = canvas.AddComponent<MenuManager_New> ();
		canvas.AddComponent<UIInputHandler> ();
		// MenuPage and SettingPage start inactive, while StorePage starts active under the canvas.
		var page = Add<MenuPage> ("MenuPage", canvas, false);
		page._storepage = Add<StorePage> ("StorePage", canvas);
		page._settingpage = Add<SettingPage> ("SettingPage", canvas, false);
		menu.MenuPage = page.gameObject;
		menu.StorePage = page._storepage.gameObject;
		menu.salePage = Obj ("SalePage", canvas, false);
		menu.script_dailyBonus = Add<SlideUI> ("DailyBonus", canvas);
		// The daily bonus panel starts at y 1000, above the visible area.
		menu.script_dailyBonus.transform.localPosition = new Vector3 (0, 1000, 0);
		Add<SettingsButtonHandler> ("SettingsButtons", canvas).mg_settingsPanel = page._settingpage.gameObject;
		var buttons = Add<MenuButtonSlideHandler> ("MenuButtons", page.gameObject);
		buttons.script_menuButtons = Enumerable.Range (1, 4).Select (i => Add<SlideUI> ("MenuButton" + i, buttons.gameObject)).ToArray ();
		// Button i's out position is (-1500, i * -150), so MenuButton1 goes to (-1500, -150) and
		// MenuButton4 to (-1500, -600). There are four of each because OutMenuButton takes exactly
		// four delays.
		buttons.mv_outPositions = Enumerable.Range (1, 4).Select (i => new Vector2 (-1500, i * -150)).ToArray ();
		// The Play button has an Image, a Button and a click animation, but no OnClick target is
		// set.
		var play = Add<Image> ("Btn_Play", page.gameObject);
		play.gameObject.AddComponent<Button> ();
		play.gameObject.AddComponent<ButtonClickAnimation> ();
	}

	static void LevelSelectionScreen ()
	{
		GameObject canvas = Obj ("Canvas");
		var screen = canvas.AddComponent<LevelSelection> ();
		canvas.AddComponent<UIInputHandler> ();
		screen._storepage = Add<StorePage> ("StorePage", canvas, false);
		screen.Content = Obj ("Content", canvas);
		// Each level object "LevelN" sits under Content and holds a Text child "Label" that shows
		// N, with a "Lock" image under that label. AllLevels keeps the LevelN objects, which are
		// the labels' parents.
		screen.AllLevels = Enumerable.Range (1, LevelCount).Select (i => {
			var label = Add<Text> ("Label", Obj ("Level" + i, screen.Content));
			label.text = i.ToString ();
			Add<Image> ("Lock", label.gameObject);
			return label.transform.parent.gameObject;
		}).ToArray ();
		// With one page per level, SwipeControl.currentValue runs from 0 to 14.
		Add<SwipeControl> ("Swipe", canvas).mi_pageCount = LevelCount;
	}

	static void CarSelection ()
	{
		GameObject canvas = Obj ("Canvas");
		var ui = canvas.AddComponent<CarSelectionUIHandler> ();
		canvas.AddComponent<UIInputHandler> ();
		ui._storepage = Add<StorePage> ("StorePage", canvas, false);
		// There is one cost per car, in car order, and the first entry is 0.
		ui.mi_costOfCar = new[] { 0, 1000, 2500, 5000, 8000, 12000, 16000, 20000, 25000, 30000, 35000, 40000, 45000, 50000, 60000 };
		ui.script_costPanel = Add<SlideUI> ("CostPanel", canvas);
		ui.mtext_carCost = Add<Text> ("mtext_carCost", ui.script_costPanel.gameObject);
		ui.script_unlockAnim = Add<BuyUnlockAnimation> ("Btn_UnlockAllCars", canvas);
		var cars = Add<CameraHandler> ("CarCamera");
		cars.carBase = Obj ("CarBase", Obj ("CarBaseParent"));
		cars.mt_vehicleArray = Enumerable.Range (1, CarCount).Select (i => Obj ("Car" + i, cars.carBase).transform).ToArray ();
		// The display's own wheels are its direct children; each car's wheel lies deeper.
		cars.carBase.AddComponent<CarDisplayHandler> ().wheelTransform = new List<Transform> ();
		// These four wheels are direct children of CarBase; each car's single "Wheel" child lies
		// one level deeper, under that car.
		for (int i = 1; i <= 4; i++) Obj ("Wheel" + i, cars.carBase).tag = "Wheel";
		foreach (Transform car in cars.mt_vehicleArray) Obj ("Wheel", car.gameObject).tag = "Wheel";
		// The Next and Previous buttons sit in a group that starts inactive.
		cars.mg_btnChangeGroup = Obj ("ChangeButtons", canvas, false);
		Obj ("Next", cars.mg_btnChangeGroup);
		Obj ("Previous", cars.mg_btnChangeGroup);
	}

	static void Game ()
	{
		var game = Add<GameManager> ("GameManager");
		GameObject canvas = Obj ("Canvas");
		var ui = canvas.AddComponent<UIHandler> ();
		canvas.AddComponent<UIInputHandler> ();
		ui.mg_playArea = Obj ("PlayArea", canvas);
		game.mtext_timer = Add<Text> ("Timer", Obj ("TimerPanel", ui.mg_playArea));
		game.FrontFlipTxt = Add<Text> ("FrontFlips", ui.mg_playArea);
		game.BackFlipText = Add<Text> ("BackFlips", ui.mg_playArea);
		game.mg_preLevelFailUI = Obj ("PreLevelFail", canvas, false);
		game.continueButtonAfterPurchase = Obj ("Continue", game.mg_preLevelFailUI, false);
		var fail = Add<LevelFailTween> ("LevelFail", canvas, false);
		fail.gameObject.AddComponent<Image> ();
		fail.mg_fail = Add<Image> ("FailBadge", fail.gameObject).gameObject;
		fail.mg_fail.transform.localScale = Vector3.zero;
		fail._storepage = Add<StorePage> ("StorePage", canvas, false);
		// These are the fail panel's positions: the panel itself, then the home, more and retry
		// buttons, laid out left to right at y -300.
		fail.mv_Panel = new Vector2 (0, 50);
		fail.mv_home = new Vector2 (-200, -300);
		fail.mv_more = new Vector2 (0, -300);
		fail.mv_retry = new Vector2 (200, -300);
		ui.mg_levelFailUI = fail.gameObject;
		ui.mg_pauseUI = Add<Image> ("Pause", canvas, false).gameObject;
		ui.mg_pauseUI.AddComponent<PauseUITween> ();
		ui.mg_parkBetterUI = Obj ("ParkBetter", canvas);
		ui.mg_parkBetterUI.transform.localScale = Vector3.zero;
		ui.mtext_warningText = Add<Text> ("Warning", ui.mg_parkBetterUI);
		ui.Target_UI = Obj ("Target", canvas);
		ui.TargetText = Add<Text> ("TargetText", ui.Target_UI);
		var tutorial = Add<TutorialHandler> ("Tutorial", canvas);
		tutorial.mg_tutorialPage = Obj ("TutorialPage", tutorial.gameObject, false);
		tutorial.mtext_instructions = Add<Text> ("Instructions", tutorial.mg_tutorialPage);
		tutorial.mg_tutorialAlpha = Obj ("TutorialAlpha", tutorial.gameObject, false);
		Add<Image> ("FlipBanner", canvas).gameObject.AddComponent<FlipCount> ();
		game.handHelp = Obj ("HandHelp", canvas, false);

		game.skyBoxes = Obj ("Sky");
		game.skyBoxes.AddComponent<Renderer> ();
		game.skyBoxTextures = Enumerable.Range (1, 6).Select (i => new Texture { name = "Sky" + i }).ToArray ();
		game.mg_playerCarArray = Enumerable.Range (1, CarCount).Select (Car).ToArray ();
		// Only Car2, at index 1, gets a trailer, which carries a Rigidbody and a
		// ConfigurableJoint; every other slot stays null.
		game.mg_playerCarArrayTrailer = new GameObject[CarCount];
		game.mg_playerCarArrayTrailer [1] = Obj ("Trailer", game.mg_playerCarArray [1]);
		game.mg_playerCarArrayTrailer [1].AddComponent<Rigidbody> ();
		game.mg_playerCarArrayTrailer [1].AddComponent<ConfigurableJoint> ();
		GameObject levels = Obj ("Levels");
		// The level list holds LevelCount levels, built by Level under one "Levels" parent.
		Add<LevelManager> ("LevelManager").mg_levelDataArray = Enumerable.Range (1, LevelCount).Select (i => Level (i, levels)).ToArray ();
		Add<PlayerManager> ("PlayerManager");
		Add<SavePointHandler> ("SavePoints");
		Add<WatchVideoLSHandlerNew> ("LevelUnlocks");

		// The index is 1-based, so sv_iselectedCar 1 gives Car1. A value outside 1..CarCount
		// throws here, in the middle of the build.
		Transform car = game.mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].transform;
		var camera = Add<Camera> ("Main Camera");
		// The MainCamera tag is what Camera.main looks for.
		camera.tag = "MainCamera";
		Obj ("Rain", camera.gameObject, false);
		game.mainCamera = camera.transform;
		var smooth = camera.gameObject.AddComponent<CamSmooth> ();
		smooth.player = Obj ("CameraPoint").transform;
		smooth.Target = new List<Transform> ();
		var rig = Add<AutoCam> ("Car Camera Rig");
		rig.transform.position = new Vector3 (0, 5, -10);
		rig.gameObject.AddComponent<CameraTouchMovementControl> ().target = car;
		Add<RCC_Camera> ("RCC Camera");
		// View 0 is moved onto the car each frame; views 1 and 2 ride beside and above it.
		Add<CamFollow> ("Follow Camera").Target = new List<Transform> { Obj ("FollowPoint").transform, Obj ("SideView", car.gameObject).transform, Obj ("TopView", car.gameObject).transform };
		// The views are found by name and offset from the car: the side view 5 units along x, the
		// top view 5 units up.
		car.Find ("SideView").localPosition = new Vector3 (5, 0, 0);
		car.Find ("TopView").localPosition = new Vector3 (0, 5, 0);
		Add<FollowTarget> ("MiniMap Camera").target = car;
		Add<SimpleActivatorMenu> ("CameraSwitch").objects = new[] { camera.gameObject, rig.gameObject };
		Add<ForcedReset> ("ResetButton");
	}

	/// <summary>
	/// Each car is a Rigidbody with the car controller and a "CamView" child.
	/// </summary>
	static GameObject Car (int number)
	{
		var car = Add<Rigidbody> ("Car" + number).gameObject;
		car.AddComponent<RCC_CarControllerV3> ();
		Obj ("CamView", car);
		return car;
	}

	// Every third level is a crash stunt; the others are three timed parking paths.
	static GameObject Level (int number, GameObject levels)
	{
		var data = Add<LevelData> ("Level" + number, levels);
		// When the number is a multiple of 3 (levels 3, 6, 9, 12 and 15), the level is a crash
		// stunt.
		data.enum_missionType = number % 3 == 0 ? e_MissionType.Crash : e_MissionType.TimerBased;
		data.mt_startPosition = Obj ("Start", data.gameObject).transform;
		// Start positions are spaced 100 units apart along x, so level 1 starts at x 100 and level
		// 15 at x 1500.
		data.mt_startPosition.position = new Vector3 (number * 100, 0, 0);
		data.mf_timer = new float[] { 60, 45, 30 };
		data.mi_numberOfParkings = 3;
		// Only Path1 starts active; Path2 and Path3 start inactive.
		data.mg_parkingPathArray = Enumerable.Range (1, 3).Select (i => Obj ("Path" + i, data.gameObject, i == 1)).ToArray ();
		return data.gameObject;
	}
}
