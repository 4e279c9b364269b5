using UnityEngine;

public class VehicleVideoManager : MonoBehaviour
{
	// true while a watched video pays for the car being bought
	public static bool videounlock;
}
