/*
 * Routes named UI button events to menu panels, car and level selection, stores, a rewarded video
 * and scene changes. InputRecieved switches on the button name and calls into the singletons that
 * own each screen. Most navigation first writes a destination into StaticVariables.sv_sLoadScene
 * and then loads the intermediate "LoadScene", so the field must be set before that load is
 * requested. The public Goto, Retry, Resume, Pause and MoreGames methods repeat several switch
 * branches as standalone entry points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class UIInputHandler : MonoBehaviour 
{
    /// <summary>
    /// Public but hidden in the Inspector, so it can only be assigned from code.
    /// </summary>
    [HideInInspector]
    public SelectedLevel selectedLevelRefs;
    void Start()
	{
	}
	
	/// <summary>
	/// The name is matched exactly and case-sensitively against the cases below; a name with no
	/// matching case does nothing.
	/// </summary>
	public void InputRecieved(string _inputName)
	{
        // Every input is ignored while the menu state is MainMenu, including the navigation cases.
        if(StaticVariables.enum_MenuState==e_MenuState.MainMenu) return;
        switch (_inputName) 
		{
            case "Video200":
                Debug.LogError ("Show reward Video");
                if (AdManager.instance) 
                {
                    // The callback gets the video outcome, and only a true result adds 1000 coins;
                    // the fail panel's coin label is refreshed only if that panel exists.
                    AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result) 
                    {
                        if (result) 
                        {
                            StoreManager.ADDCOINS (1000);
                            if(LevelFailTween.staticscript)
                            {
								LevelFailTween.staticscript.TotalCoins.text=StoreManager.GET_COINS().ToString();
                            }
                        } 
                    });
                }
                break;
			case "Settings":
				Debug.Log ("setitngs clicked");
                SettingsButtonHandler._instance.SettingsPanelIn();
				break;
			case "SettingsClose":
                SettingsButtonHandler._instance.SettingsPanelOut();
			break;
			case "Store":
                Debug.Log ("store ");
                // The store opens only from the Menu state; in any other state the click is
                // dropped.
                if (StaticVariables.enum_MenuState == e_MenuState.Menu) 
                {
                    StartCoroutine (MenuManager_New.staticscript.StoreIn (0.15f));
					Debug.Log ("store ");
				}
				break;
			case "MenuHome":
                // Closes whichever of the settings or store panels matches the current state; any
                // other state leaves the screen as it is.
                if (StaticVariables.enum_MenuState == e_MenuState.Settings) 
                {
                    MenuManager_New.staticscript.SettingsOut();
                } 
                else if (StaticVariables.enum_MenuState == e_MenuState.Store) 
                {
                    MenuManager_New.staticscript.StoreOut();
                }
				break;
			case "Play":
                // Loads CarSelection directly, without passing through LoadScene.
                Application.LoadLevel("CarSelection");
			break;
			case "RateUs":
				Debug.Log ("rate here");
			break;
			case "About":
                // b_about toggles the about panel, so the same button both opens and closes it.
                if (!MenuManager_New.staticscript.b_about) 
                {
                    MenuManager_New.staticscript.AboutInfoIn();
                } 
                else 
                {
                   MenuManager_New.staticscript.AboutInfoOut();
                }
			break;
			
			case "PromoBtn":
				Debug.Log ("promo");
				Debug.Log ("promo");
			break;
            case "LevelSelect":
                // currentValue is treated as a zero-based swipe index, and the stored pref value
                // is the unlock limit. For example, currentValue 2 picks level 3, which is chosen
                // only if the pref is at least 3. A missing key reads as 0, so no level passes.
                if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels)>=SwipeControl.mee.currentValue+1)
                {
                    StaticVariables.sv_iInitialLevel=SwipeControl.mee.currentValue+1;
                    LevelSelection.Instance.ChooseLevel(StaticVariables.sv_iInitialLevel);
                }
            break;
            case "LevelBack":
                StaticVariables.sv_sLoadScene="CarSelection";
                SceneManager.LoadScene("LoadScene");
            break;
            case "NextCar":
                SoundManager.staticscript.NextCarClick();
                // Exactly one direction flag is set, which tells the car base animation which car
                // to bring up next.
                CameraHandler.staticscript.isNextCarClick=true;
                CameraHandler.staticscript.isPreviousCarClick=false;
                CameraHandler.staticscript.CarBaseAnimGoDown();
            break;
            case "PrevCar":
                SoundManager.staticscript.NextCarClick();
                CameraHandler.staticscript.isPreviousCarClick=true;
                CameraHandler.staticscript.isNextCarClick=false;
                CameraHandler.staticscript.CarBaseAnimGoDown();
            break;
            case "CarBack":
                StaticVariables.sv_sLoadScene="LevelSelection";
                SceneManager.LoadScene ("LoadScene");
            break;
            case "CarSelect":
                StaticVariables.sv_iselectedCar=CameraHandler.staticscript.CarSelected();

                // Themes repeat every three levels. Level 8 is in the second list and gets
                // SnowTheme. A level outside 1 to 15 leaves sv_sLoadScene as it was, so LoadScene
                // gets whatever destination was stored before.
                if(LevelSelection.CurrentLevel==1 ||LevelSelection.CurrentLevel==4 || LevelSelection.CurrentLevel==7 || LevelSelection.CurrentLevel==10 || LevelSelection.CurrentLevel==13)
                {
                    StaticVariables.sv_sLoadScene ="DesertTheme"; 
                }
                else if(LevelSelection.CurrentLevel==2 ||LevelSelection.CurrentLevel==5 || LevelSelection.CurrentLevel==8 || LevelSelection.CurrentLevel==11 || LevelSelection.CurrentLevel==14)
                {
                    StaticVariables.sv_sLoadScene ="SnowTheme"; 
                }
                else if(LevelSelection.CurrentLevel==3 ||LevelSelection.CurrentLevel==6 || LevelSelection.CurrentLevel==9 || LevelSelection.CurrentLevel==12  || LevelSelection.CurrentLevel==15)
                {
                    StaticVariables.sv_sLoadScene ="NightTheme"; 
                }

                SceneManager.LoadScene ("LoadScene");
            break;
            case "BuyCar":
                // BuyVehicle receives the selected car value minus one, while CarSelect stores
                // that value unchanged.
                CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected()-1);
            break;
            case "CarStore":
                CarSelectionUIHandler.staticscript.StoreIn();

            break;
            case "CloseStore":
                CarSelectionUIHandler.staticscript.StoreOut();

            break;
            case "LevelStore":
                Debug.Log("store levelselection");
                LevelSelection.Instance.OpenStorePage();
            break;
            case "CloseStoreLevel":
                LevelSelection.Instance._storepage.close();
            break;
            case "UNLOCKCARS":
                Debug.Log("UNLOCKCARS....");
                break;
            case "Retry":
                // Only theme numbers 1 and 2 reload a scene; any other value makes Retry do
                // nothing.
                if(StaticVariables.sv_iThemeNumber==1)
                {
                    StaticVariables.sv_sLoadScene = "DesertTheme"; 
                    SceneManager.LoadScene ("LoadScene");
                }
                else if(StaticVariables.sv_iThemeNumber==2)
                {
                    StaticVariables.sv_sLoadScene = "Game_Theme_2"; 
                    SceneManager.LoadScene ("LoadScene");
                }
                break;
            case "Home":
                 StaticVariables.sv_sLoadScene = "MenuScene";
           
                SceneManager.LoadScene ("LoadScene");
                break;
            case "Resume":
                PlayerManager.staticscript.StartCar();
                UIHandler.staticscript.ResumeUI();            
                    break;
            case "Pause":
                PlayerManager.staticscript.StopCar();
                UIHandler.staticscript.PauseUI();            
                break;
            case "Next":
                // Level selection is requested first. For levels 25 and 26, the destination is
                // then overwritten with MenuScene and the load is requested again.
                StaticVariables.sv_sLoadScene = "LevelSelection"; 
                SceneManager.LoadScene ("LoadScene");
                Debug.LogError("level is ::"+StaticVariables.sv_ilevelSelected);
				if(StaticVariables.sv_ilevelSelected==25|| StaticVariables.sv_ilevelSelected==26)
                {
                    Debug.Log("scene menu");
                    StaticVariables.sv_sLoadScene="MenuScene";

                    SceneManager.LoadScene("LoadScene");
                }
                    break;
            case "Upgrade":
                Debug.LogError("LevelFail....");
                StaticVariables.sv_sLoadScene="CarSelection";
                SceneManager.LoadScene("LoadScene");
                    break;
            case "LevelSelection":
                Debug.LogError("LevelFail....");
                StaticVariables.sv_sLoadScene="LevelSelection";
                SceneManager.LoadScene("LoadScene");
                break;
            // These cases accept their names but run no code.
            case "MoreGames":
                    break;
            case "NoAds":
                    break;
            case "UnlockAllLevels":
                    break;
            case "UnlockAllCars":
                    break;
            case "unlockalllevelscars":
                    break;
            case "Restore":
                    break;
        }
        
    }
    /// <summary>
    /// Each Goto method uses the same two steps: set the destination, then load LoadScene.
    /// </summary>
    public void GotoUpgrade()
    {
        StaticVariables.sv_sLoadScene = "CarSelection";
        SceneManager.LoadScene("LoadScene");
    }
    public void GotoMenu()
    {
        StaticVariables.sv_sLoadScene = "MenuScene";        
        SceneManager.LoadScene("LoadScene");    
    }
    public void GotoLevels()
    {
        StaticVariables.sv_sLoadScene = "LevelSelection";
        SceneManager.LoadScene("LoadScene");
    }
    public void Retry()
    {
        // Sends the currently active scene's name through LoadScene, so the level that is running
        // restarts.
        StaticVariables.sv_sLoadScene = Application.loadedLevelName;
        SceneManager.LoadScene("LoadScene");
    }
    public void ResumeGame()
    {
        // Restarts the car before restoring the UI, the same order as the Resume case; PauseGame
        // stops the car before showing the pause UI.
        PlayerManager.staticscript.StartCar();
        UIHandler.staticscript.ResumeUI();
    }
    public void MoreGames()
    {
        // Does nothing if no AdManager instance exists.
        if (AdManager.instance)
            AdManager.instance.ShowMoreGames();
    }
    public void PauseGame()
    {
        PlayerManager.staticscript.StopCar();
        UIHandler.staticscript.PauseUI();
    }
}
