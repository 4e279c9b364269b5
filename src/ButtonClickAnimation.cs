/*
 * Gives a UI button a bounce when pressed, and can also pulse an overlay image. A press cancels
 * any running iTween on the button, scales it to 1.05 and back to 1, and plays the button sound.
 * If an overlay is set, it is moved onto the button, scaled the same way, and its alpha is driven
 * through Fade. OnDisable resets the scale so a button hidden mid-animation is not left enlarged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

	Image _img;

	public Image mImg_overlay;

	// Use this for initialization
	void Start ()
	{
		_img = GetComponent<Image>();
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		if (!GetComponent<Image>().raycastTarget || !GetComponent<Button>().IsInteractable())
			return;

		// CameraHandler sets the menu state to None while it switches cars, so presses are ignored
		// during that time.
		if (StaticVariables.enum_MenuState == e_MenuState.None)
			return;

		if (GetComponent<iTween>())
		{
			// Every iTween component is destroyed, last to first, so each press starts fresh
			// tweens instead of stacking on running ones.
			var itweens = GetComponents<iTween>();

			for (int i = itweens.Length - 1; i >= 0; i--)
			{
				Destroy(itweens[i]);
			}
		}

		if(mImg_overlay)
			OverlayPosition();

		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		// This tween starts 0.25 s into the first one and brings the scale back to 1.
		iTween.ScaleTo(gameObject, iTween.Hash("y", 1.0f, "x", 1.0f, "time", 0.5f, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));
		
		if (SoundManager.staticscript != null)
		{
			SoundManager.staticscript.ButtonSound();
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

	public void OverlayPosition()
	{
		mImg_overlay.rectTransform.pivot = _img.rectTransform.pivot;
		mImg_overlay.rectTransform.anchoredPosition = _img.rectTransform.anchoredPosition;


		iTween.ScaleTo(mImg_overlay.gameObject, iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(mImg_overlay.gameObject, iTween.Hash("y", 1.0f, "x", 1.0f, "time", 0.5f, "delay", 0.25f, "easetype", iTween.EaseType.easeOutBack));

		// Alpha rises from 0 to 0.75 over 0.5 s, then a second tween from 0.25 s brings it back to
		// 0. iTween calls Fade on each update with the current value.
		iTween.ValueTo(gameObject, iTween.Hash("From", 0, "To", .75f, "OnUpdate", "Fade", "OnUpdateTarget", gameObject, "Time", .5f, "delay", 0, "EaseType", iTween.EaseType.easeInOutSine));
		iTween.ValueTo(gameObject, iTween.Hash("From", .75f, "To", 0, "OnUpdate", "Fade", "OnUpdateTarget", gameObject, "Time", .75f, "delay", 0.25f, "EaseType", iTween.EaseType.easeInOutSine));
	}

	public void Fade(float _alpha)
	{
		mImg_overlay.color = new Color(mImg_overlay.color.r, mImg_overlay.color.g, mImg_overlay.color.b, _alpha);
	}

	public void FadeIcon(float _alpha)
	{
		_img.color = new Color(_img.color.r, _img.color.g, _img.color.b, _alpha);
	}

	void OnDisable()
	{
		// Only one iTween component is removed here.
		if (gameObject.GetComponent<iTween>())
			Destroy(gameObject.GetComponent<iTween>());
		
		gameObject.transform.localScale = Vector3.one;
	}
}
