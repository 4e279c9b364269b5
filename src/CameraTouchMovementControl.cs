using UnityEngine;

public class CameraTouchMovementControl : MonoBehaviour
{
	public static CameraTouchMovementControl Instance;

	public Transform target;
	// degrees a second around the target once the level has ended
	public float mf_rotateSpeed = 10f;

	[HideInInspector]
	public bool LevelFailRoateCam;

	void Awake ()
	{
		Instance = this;
	}

	void LateUpdate ()
	{
		if (!LevelFailRoateCam || target == null) {
			return;
		}
		transform.position = target.position + Quaternion.Euler (0, mf_rotateSpeed * Time.deltaTime, 0) * (transform.position - target.position);
		transform.LookAt (target);
	}
}
