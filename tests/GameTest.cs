using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install: no open scene, no saved values, the game's static state
/// as at launch. Scenes come from the example's builders; time passes only through Host.Advance.
/// A script exception fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const float Frame = 1f / 60f;

	static GameTest () { Scenes.Register (); }

	protected GameTest ()
	{
		Host.Reset ();
		LevelSelection.CurrentLevel = 2;
		StaticVariables.sv_ilevelSelected = StaticVariables.sv_iInitialLevel = StaticVariables.sv_iThemeNumber = 0;
		StaticVariables.sv_iselectedCar = 1;
		StaticVariables.sv_sLoadScene = null;
		StaticVariables.enum_GameState = e_GameState.None;
		StaticVariables.enum_MenuState = e_MenuState.None;
		VehicleVideoManager.videounlock = false;
	}

	public void Dispose () { Assert.Empty (Host.Errors); }

	protected static void Open (string scene, float seconds = 0.1f)
	{
		SceneManager.LoadScene (scene);
		Host.Advance (seconds);
	}

	/// <summary>Opens a level as choosing it and selecting a car would, and lets play start.</summary>
	protected static void Play (int level, int car = 1, float seconds = 3.1f)
	{
		LevelSelection.CurrentLevel = StaticVariables.sv_ilevelSelected = level;
		StaticVariables.sv_iselectedCar = car;
		Open ("DesertTheme", seconds);
	}

	/// <summary>Lets a scene load through LoadScene reach its target.</summary>
	protected static void Settle () { Host.Advance (3 * Frame); }

	protected static GameObject Named (string name) { return Host.Objects.First (o => o.name == name); }
	protected static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T> (); }
	protected static int Coins { get { return PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned); } }
	protected static GameObject Car (int number) { return GameManager.staticscript.mg_playerCarArray [number - 1]; }
}
