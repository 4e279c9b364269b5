using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: opens MenuScene, then takes each argument as a tap ("Method" or
/// "Method:arg", called on the open scene's first active script that has that public method, as a
/// button's OnClick does) or as a number of seconds to let pass, and prints the open scene and the
/// texts on screen after each.
/// </summary>
public static class Program
{
	const float SettleSeconds = 3f;

	public static int Main (string[] args)
	{
		Scenes.Register ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("MenuScene");
		Host.Advance (SettleSeconds);
		Show ();
		int failedTaps = 0;
		foreach (string arg in args) {
			Console.WriteLine ("> " + arg);
			if (float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Host.Advance (seconds);
			} else {
				if (!Tap (arg)) failedTaps++;
				Host.Advance (SettleSeconds);
			}
			Show ();
		}
		if (failedTaps + Host.Errors.Count == 0) return 0;
		Console.WriteLine (failedTaps + " tap(s) found no script, " + Host.Errors.Count + " script error(s)");
		return 1;
	}

	static bool Tap (string tap)
	{
		string[] parts = tap.Split (':', 2);
		foreach (GameObject go in Host.Objects.Where (o => o.activeInHierarchy).ToArray ())
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
				// A button calls a script's own public method; what the store calls after a purchase is no button.
				MethodInfo method = script.GetType ().GetMethods (BindingFlags.Public | BindingFlags.Instance)
					.FirstOrDefault (m => m.Name == parts [0] && m.GetParameters ().Length <= 1 && !m.Name.StartsWith ("PurchaseSuccess"));
				if (method == null) continue;
				object[] values = method.GetParameters ().Select (p => parts.Length > 1
					? Convert.ChangeType (parts [1], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray ();
				try {
					method.Invoke (script, values);
					return true;
				} catch (TargetInvocationException e) {
					Console.WriteLine ("  " + tap + " failed: " + e.InnerException);
					return false;
				}
			}
		Console.WriteLine ("  no active script has a public " + parts [0]);
		return false;
	}

	static void Show ()
	{
		Console.WriteLine ("[" + Host.Scene + "]");
		foreach (GameObject go in Host.Objects.Where (o => o.activeInHierarchy)) {
			Text text = go.GetComponent<Text> ();
			string shown = text != null && text.enabled ? text.text : go.GetComponent<TextMesh> ()?.text ?? go.GetComponent<GUIText> ()?.text;
			if (!string.IsNullOrEmpty (shown)) Console.WriteLine ("  " + go.name + ": " + shown.Replace ("\n", " "));
		}
	}
}
