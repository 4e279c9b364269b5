/*
 * Shows a flip banner: ShowFlipText enables the Image, slides it down from local y 500 to 280,
 * sets the label and schedules HideText three seconds later. HideText stops the tween and clears
 * the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlipCount : MonoBehaviour
{

	public static FlipCount Instance;

	public Text Fliptext;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		HideText ();
	}

		

	public void ShowFlipText(string FlipName = "FRONT FLIP", int FlipCount = 1)
	{
		gameObject.GetComponent<Image>().enabled = true;
		gameObject.transform.localPosition = new Vector3 (0f, 280f, 0f);
		iTween.MoveFrom(gameObject, iTween.Hash("y", 500, "time", 0.3, "islocal", true, "easetype", iTween.EaseType.easeInBack));

		Fliptext.text = FlipName + " +" + FlipCount;

		// Cancelling first restarts the timer, so repeated flips keep the banner up until three
		// seconds after the last one.
		CancelInvoke ("HideText");
		Invoke ("HideText", 3f);
	}

	public void HideText()
	{
		iTween.Stop (gameObject);
		gameObject.GetComponent<Image> ().enabled = false;
		Fliptext.text = string.Empty;
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
