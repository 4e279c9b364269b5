// Stand-in for the Unity engine's physics, rendering, camera, text and audio components: plain
// holders of what the scripts set (no physics, drawing or sound here).
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;
	}

	public enum ConfigurableJointMotion { Locked, Limited, Free }

	public class ConfigurableJoint : Component
	{
		public ConfigurableJointMotion angularXMotion = ConfigurableJointMotion.Limited, angularYMotion = ConfigurableJointMotion.Limited;
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material (); }
	public class Light : Behaviour { }

	public class Camera : Behaviour
	{
		public static Camera main { get { return Host.ActiveObjects ().Where (go => go.tag == "MainCamera").Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled); } }
	}

	public static class RenderSettings { public static Color ambientLight; }

	public class GUITexture : Behaviour { }
	public class GUIText : Behaviour { public string text = ""; }
	public class TextMesh : Component { public string text = ""; }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>The clips played once, in order.</summary>
		public readonly System.Collections.Generic.List<AudioClip> oneShots = new System.Collections.Generic.List<AudioClip> ();
		/// <summary>
		/// Here isPlaying stays true until Stop is called, unlike Unity, where it turns false on
		/// its own once the clip has finished.
		/// </summary>
		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { oneShots.Add (clip); }
	}
}
