using UnityEngine;

/// <summary>
/// Pages through the level list: a horizontal swipe to the left shows the next page, to the right
/// the previous one.
/// </summary>
public class SwipeControl : MonoBehaviour
{
	public static SwipeControl mee;

	public int currentValue;
	public int mi_pageCount = 1;
	public float mf_minSwipe = 50f;

	Vector3 mv_pressPosition;

	void Awake ()
	{
		mee = this;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			mv_pressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			float _swipe = Input.mousePosition.x - mv_pressPosition.x;
			if (_swipe < -mf_minSwipe && currentValue < mi_pageCount - 1) {
				currentValue++;
			} else if (_swipe > mf_minSwipe && currentValue > 0) {
				currentValue--;
			}
		}
	}
}
