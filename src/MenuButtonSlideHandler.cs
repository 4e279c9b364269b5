/*
 * Slides the four menu buttons out. OutMenuButton gives each button its own delay and out
 * position, and every slide takes 0.5 seconds. staticscript is set on enable while it is empty and
 * cleared on any disable.
 */
using UnityEngine;

public class MenuButtonSlideHandler : MonoBehaviour
{
	public static MenuButtonSlideHandler staticscript;

	[Header ("The four menu buttons and where each slides out to")]
	public SlideUI[] script_menuButtons;
	public Vector2[] mv_outPositions;

	void OnEnable ()
	{
		if (staticscript == null) {
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	public void OutMenuButton (float _delay1, float _delay2, float _delay3, float _delay4)
	{
		float[] _delays = { _delay1, _delay2, _delay3, _delay4 };
		// The loop runs once per button, so it needs at least as many positions as buttons, and at
		// most four buttons.
		for (int i = 0; i < script_menuButtons.Length; i++) {
			script_menuButtons [i].SetSlideValue (0.5f, _delays [i], mv_outPositions [i]);
		}
	}
}
