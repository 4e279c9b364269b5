// Stand-ins for the car-physics asset (RCC_CarControllerV3, RCC_Camera), the standard assets'
// camera rig (AutoCam) and cross-platform input (CrossPlatformInputManager): plain holders of what
// the game sets, and input read from the engine stand-in's Input.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool repairNow;
	public float handbrakeInput;
}

public class RCC_Camera : MonoBehaviour
{
	/// <summary>The car the camera follows.</summary>
	public GameObject playerCar;
	public void SetPlayerCar (GameObject player) { playerCar = player; }
}

public class AutoCam : MonoBehaviour { }

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static bool GetButtonDown (string name) { return Input.GetButtonDown (name); }
	}
}
