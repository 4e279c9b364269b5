/*
 * These tests load a scene with Play or Open, step time with Host.Advance and then read
 * transforms, components and static instances to check the result. Most tests split the time into
 * steps that land on each side of a threshold, so the assertions catch both the state before it
 * and the state after it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>Cameras, gear toggles, the event system, resets, the camera switch and the bob.</summary>
public class UtilityTests : GameTest
{
	[Fact]
	public void ChaseCamerasCloseInOnTheCarFromBehindAndAboveFasterWithSpeedAndChangeCamStepsThroughTheViews ()
	{
		Play (1, seconds: 2f);
		Transform car = Car (1).transform, smooth = Camera.main.transform, follow = Named ("Follow Camera").transform;
		// Each gap is the distance from a camera to its own target point near the car: 3 up and
		// 3.5 back for the main camera, and 2 up and 10 back for the follow camera.
		float SmoothGap () => (smooth.position - (car.position + new Vector3 (0, 3, -3.5f))).magnitude;
		float FollowGap () => (follow.position - (car.position + new Vector3 (0, 2, -10))).magnitude;
		float smoothGap = SmoothGap (), followGap = FollowGap ();
		Host.Advance (0.5f);
		// While the car stands still, the main camera's gap stays exactly the same, but the follow
		// camera closes its gap to between 30% and 80% of the earlier value.
		Assert.Equal (smoothGap, SmoothGap ());
		Assert.InRange (FollowGap () / followGap, 0.3f, 0.8f);
		followGap = FollowGap ();
		car.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 25);
		Host.Advance (0.5f);
		// When the car moves at 25 along z, the main gap falls below a tenth of its earlier value
		// and the follow gap falls below a fifth.
		Assert.True (SmoothGap () < smoothGap / 10);
		Assert.True (FollowGap () < followGap / 5);
		var views = Find<CamFollow> ();
		views.ChangeCam ();
		Host.Advance (0.5f);
		Assert.InRange ((follow.position - (views.Target [1].position + new Vector3 (0, 2, -views.offValZ))).magnitude, 0f, 0.1f);
		// The third ChangeCam call brings Index back to 0.
		views.ChangeCam ();
		views.ChangeCam ();
		Assert.Equal (0, views.Index);
	}

	[Fact]
	public void TheMiniMapKeepsItsOffsetAndTheTouchCameraCirclesOnceTheLevelEnds ()
	{
		Play (1);
		Transform car = Car (1).transform, rig = Named ("Car Camera Rig").transform;
		Assert.Equal (car.position + new Vector3 (0, 7.5f, 0), Named ("MiniMap Camera").transform.position);
		Vector3 before = rig.position;
		Host.Advance (1f);
		Assert.Equal (before, rig.position);
		GameManager.staticscript.LevelFail ();
		Host.Advance (1f);
		Assert.NotEqual (before, rig.position);
		// The rig's distance to the car matches its distance before LevelFail to three decimal
		// places, so the rig moves while that radius holds.
		Assert.Equal ((before - car.position).magnitude, (rig.position - car.position).magnitude, 3);
	}

	[Fact]
	public void GearTogglesReadTheActiveToggleTwoSecondsAfterStartAndCallBack ()
	{
		Open ("MenuScene");
		var group = new GameObject ("Gears").AddComponent<ToggleGroup> ();
		foreach (string gear in new[] { "1", "2" }) {
			var toggle = new GameObject (gear).AddComponent<Toggle> ();
			toggle.group = group;
			toggle.isOn = gear == "2";
		}
		var gears = new GameObject ("GearToggles").AddComponent<GearTogglesUI> ();
		gears.GearToggles = group;
		int calls = 0;
		gears.ReferenceToGear (() => calls++);
		// At 1.9 seconds the callback has not run; another 0.2 seconds takes the time past 2
		// seconds.
		Host.Advance (1.9f);
		Assert.Equal (0, calls);
		Host.Advance (0.2f);
		Assert.Equal (2, gears.Gearval);
		Assert.Equal (1, calls);
	}

	[Fact]
	public void AnEventSystemIsAddedOnlyWhenTheSceneHasNone ()
	{
		Open ("MenuScene");
		Assert.True (Find<EventSystem> ().GetComponent<StandaloneInputModule> ().forceModuleActive);
		new GameObject ("Checker").AddComponent<EventSystemChecker> ();
		// MenuScene already has an EventSystem, so the checker adds none and only one object holds
		// an EventSystem.
		Assert.Single (Host.Objects, go => go.GetComponent<EventSystem> () != null);
	}

	[Fact]
	public void TheResetButtonReloadsTheScene ()
	{
		Play (1, seconds: 0.5f);
		GameManager before = GameManager.staticscript;
		Host.Advance (0.5f);
		Assert.Same (before, GameManager.staticscript);
		Input.PressButton ("ResetObject");
		Host.Advance (Frame);
		// A new GameManager instance shows that the scene reloaded within one frame.
		Assert.NotSame (before, GameManager.staticscript);
		Assert.Equal ("DesertTheme", Host.Scene);
	}

	[Fact]
	public void TheCameraSwitchIsLabelledWithTheFirstObjectsName ()
	{
		Play (1, seconds: 0.1f);
		Assert.Equal ("Main Camera", Find<SimpleActivatorMenu> ().camSwitchButton.text);
	}

	[Fact]
	public void TheBobEasesToItsAmountAndBackOverTwoDurations ()
	{
		Open ("MenuScene");
		var bob = new LerpControlledBob { BobDuration = 1, BobAmount = 2 };
		MenuManager_New.staticscript.StartCoroutine (bob.DoBobCycle ());
		// With a duration of 1 and an amount of 2, the offset is about 1 at 0.5 s, about 1.9 at
		// 0.95 s, about 1 at 1.5 s and exactly 0 at 2.1 s.
		Host.Advance (0.5f);
		Assert.Equal (1f, bob.Offset (), 0.05f);
		Host.Advance (0.45f);
		Assert.Equal (1.9f, bob.Offset (), 0.05f);
		Host.Advance (0.55f);
		Assert.Equal (1f, bob.Offset (), 0.05f);
		Host.Advance (0.6f);
		Assert.Equal (0f, bob.Offset ());
	}
}
