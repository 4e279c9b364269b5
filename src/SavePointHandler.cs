using UnityEngine;

public class SavePointHandler : MonoBehaviour
{
	public static SavePointHandler _instance;

	// set by the level's checkpoints as the car passes them
	public Transform LastSavePointTransform;
	public Transform LastSavePointTransformTrailer;

	void Awake ()
	{
		_instance = this;
	}
}
