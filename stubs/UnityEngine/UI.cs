// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): plain
// holders of what the scripts set; no drawing, layout or pointer dispatch here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		/// <summary>The alpha that the last CrossFadeAlpha fades to.</summary>
		public float crossFadeTarget = 1f;
		public RectTransform rectTransform { get { return GetComponent<RectTransform> () ?? gameObject.AddComponent<RectTransform> (); } }
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { crossFadeTarget = alpha; }
	}

	public class Image : Graphic { public float fillAmount = 1f; }
	public class Text : Graphic { public string text = ""; }

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public bool IsInteractable () { return interactable; }
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn;
		public ToggleGroup group;
	}

	public class ToggleGroup : Behaviour
	{
		public IEnumerable<Toggle> ActiveToggles ()
		{
			return Host.ActiveObjects ().Select (go => go.GetComponent<Toggle> ()).Where (t => t && t.group == this && t.isOn);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
	public class StandaloneInputModule : Behaviour { public bool forceModuleActive; }

	public class PointerEventData
	{
		public PointerEventData (EventSystem eventSystem) { }
	}

	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}

// Only imported by the scripts: the ad and purchase services run through the AdManager stand-in.
// A namespace needs a type to exist for the compiler, so each holds an empty internal one.
namespace UnityEngine.Advertisements { internal static class Imported { } }
namespace UnityEngine.Purchasing { internal static class Imported { } }
