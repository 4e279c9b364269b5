using UnityEngine;

public class SlideUI : MonoBehaviour
{
	/// <summary>
	/// Slides this object to a local position over _time seconds, after _delay seconds.
	/// </summary>
	public void SetSlideValue (float _time, float _delay, Vector2 _position)
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", (Vector3)_position, "time", _time, "delay", _delay, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
	}
}
