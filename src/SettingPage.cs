/*
 * Open only activates this object; nothing here deactivates it.
 */
using UnityEngine;

public class SettingPage : MonoBehaviour
{
	public void Open ()
	{
		gameObject.SetActive (true);
	}
}
