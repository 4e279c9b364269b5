/*
 * Runs the menu screen in the newer menu flow. On Start it seeds the same saved defaults as
 * MenuManager_New, then hands the menu page and current level to the ad manager if one exists.
 * Every frame it writes the coin total from StoreManager into the text field. Its button handlers
 * open the setting and store pages, or set a target scene name and load the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuPage : MonoBehaviour
{
    public SettingPage _settingpage;
    public StorePage _storepage;
    public Text TotalCoins;
    public static MenuPage Instance;

    private void Awake()
    {
        // Every Awake overwrites Instance, so the most recently awakened MenuPage is the one
        // callers reach.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Seeding runs before the ad call, so saved keys have values by the time that call is
        // made.
        PlayerPrefsSet();
        if (AdManager.instance)
        {
            // The ad call is skipped when no AdManager instance exists.
            AdManager.instance.RunActions(AdManager.PageType.Menu, LevelSelection.CurrentLevel, 0);
        }
    }

    void PlayerPrefsSet()
    {
        // These are the same defaults MenuManager_New writes, and each is written only if missing,
        // so the order in which the two classes run does not matter.
        if (!PlayerPrefs.HasKey(StaticVariables.sv_iprefLevels))
            PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 1);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_iprefMoneyEarned))
            PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 0);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_prefVehiclesBought))
            PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "100000000000000");
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount, 2);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount2))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount2, 3);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount3))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount3, 4);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount4))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount4, 5);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount5))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount5, 7);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount6))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount6, 7);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount7))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount7, 8);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount8))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount8, 9);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_videoCount9))
            PlayerPrefs.SetInt(StaticVariables.sv_videoCount9, 10);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_helpShow))
            PlayerPrefs.SetInt(StaticVariables.sv_helpShow, 0);
        if (!PlayerPrefs.HasKey(StaticVariables.sv_LevelSelectionArray))
            PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray, "100000000000000");
        if (!PlayerPrefs.HasKey(StaticVariables.sv_LevelSelectionWatchVideoArray))
            PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionWatchVideoArray, "3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3");
        if (!PlayerPrefs.HasKey(StaticVariables.sv_shareBtn1))
            PlayerPrefs.SetString(StaticVariables.sv_shareBtn1, "false");
        if (!PlayerPrefs.HasKey(StaticVariables.sv_shareBtn2))
            PlayerPrefs.SetString(StaticVariables.sv_shareBtn2, "false");

    }

    // Update is called once per frame
    void Update()
    {
        // The text is refreshed every frame, so coin changes from anywhere appear without an
        // explicit update call.
        TotalCoins.text = StoreManager.GET_COINS().ToString();
  
    }

    //Loadlevel_Scene
    public void Play()
    {
        // The target scene name is kept in a static field, which keeps its value across the scene
        // load that follows.
        StaticVariables.sv_sLoadScene = "LevelSelection";
        SceneManager.LoadScene("LoadScene");
    }


    public void OpenSettingPage()
    {
        _settingpage.Open();
    }

    public void OpenStorePage()
    {
        _storepage.Open();
    }
}
