/*
 * Shows and hides the settings panel and keeps the menu state in step: Settings while the panel is
 * open, Menu once it is closed.
 */
using UnityEngine;

public class SettingsButtonHandler : MonoBehaviour
{
	public static SettingsButtonHandler _instance;

	public GameObject mg_settingsPanel;

	void Awake ()
	{
		_instance = this;
	}

	public void SettingsPanelIn ()
	{
		mg_settingsPanel.SetActive (true);
		StaticVariables.enum_MenuState = e_MenuState.Settings;
	}

	public void SettingsPanelOut ()
	{
		mg_settingsPanel.SetActive (false);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}
}
