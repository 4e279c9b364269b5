/*
 * Holds per-level settings that GameManager.SetLevelData reads when a level starts.
 */
using UnityEngine;

public class LevelData : MonoBehaviour {

	public e_MissionType enum_missionType;
	public Transform mt_startPosition;
	public float[] mf_timer;
	public int mi_numberOfParkings;
	public GameObject[] mg_parkingPathArray;
}
