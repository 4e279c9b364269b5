/*
 * Sets up and drives the main menu screen. It seeds default saved values, shows or hides the menu,
 * store and sale panels, and runs their tweens and coroutines. Start seeds the saved keys, hides
 * the store and shows the menu; when a daily bonus has been claimed, the menu is also shown at
 * once. Some steps are chained by method name through Invoke and iTween callbacks, so those names
 * must stay in step with the methods. The static AddCoins changes the saved coin total and
 * refreshes whichever coin display is currently present.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class MenuManager_New : MonoBehaviour {

    private delegate void CallFunction();

    //singletons
    public static MenuManager_New staticscript;

    [Header("PopEffect GameObjects")]
    public MenuPopUpEffects script_menuUI;
    public GameObject script_settingsUI;

    [Header("Slide Effect GameObject")]
    public SlideUI script_dailyBonus;


    //main script slide effect values
    [Header("Slide Effect Positions")]
    public Vector3 mv_dailyBonus;
    public Vector3 mv_settingPanelSlide;

    [Header("SlideEffect GameObject")]
    public SlideUI script_settingsPanel;

    //addtional components

    public GameObject MenuPage;
    public GameObject StorePage;
    public GameObject salePage;
    //publics
    [HideInInspector]
    public bool b_about;
    CallFunction callBack;

    void Awake()
    {

    }


    void OnEnable()
    {
        // Only an empty static slot is claimed, so while one instance holds it a second enabled
        // instance does not replace it.
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        // Disabling any instance clears the slot; the next instance enabled then takes it.
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Seeding comes first so that later menu code can read these keys and find values in them.
        PlayerPrefsSet();
        StaticVariables.enum_MenuState = e_MenuState.Menu;

        // The store is hidden before the menu coroutine starts, so only the menu panel ends up
        // active.
        StoreOut();
        StartCoroutine(MenuIn(0));
        // PlayerPrefs.GetInt returns 0 for a missing key, so the menu is shown here only when the
        // daily-bonus key holds a nonzero value.
        if (PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) != 0)
            CallMenuUI();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CallMenuUI()
    {
        MenuPage.SetActive(true);
    }

    public void BarIn()
    {
    }

    public void BarOut()
    {
        // Invoke finds the method by its name string, so renaming MenuOut would make this call do
        // nothing without any compile error.
        Invoke("MenuOut", 0.25f);

    }

    //MenuMainFunctions
    public IEnumerator MenuIn(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        MenuPage.SetActive(true);
    }

    public void MenuOut()
    {
        StartCoroutine(script_menuUI.OnExitAnimation(0.15f));
        // This needs MenuButtonSlideHandler.staticscript to be set; if it is null this line throws
        // a NullReferenceException.
        MenuButtonSlideHandler.staticscript.OutMenuButton(0.6f, 0.45f, 0.3f, 0.15f);
    }


    public IEnumerator MenuUIBtn(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        // The total wait before the entry animation starts is the caller's delay, for example 0.75
        // s from SettingsOut.
        StartCoroutine(script_menuUI.OnEntryAnimation(e_MenuState.Menu, 0.75f));

    }



    //Settings Panel
    public IEnumerator SettingsIn(float _delay)
    {
        Debug.Log("settings in");
        yield return new WaitForSeconds(_delay);
        SlideInSettings();
    }

    public void SettingsOut()
    {
        SlideOutSettings();
        // The settings slide out first, and the menu entry animation is started 0.75 s later by
        // MenuUIBtn.
        StartCoroutine(MenuUIBtn(0.75f));
    }

    void Fade(float _fromvalue, float _toValue)
    {
        // The tween runs from _fromvalue to _toValue over 0.35 s after a 0.12 s delay. On each
        // step it calls FadeValue by name, and when it finishes it calls SlideInSettings. For
        // example, DailyBonusIn passes 0 to 0.75.
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear, "OnComplete", "SlideInSettings", "OnCompleteTarget", gameObject));
    }

    public void FadeValue(float _value)
    {
    }



    void SlideInSettings()
    {
    }

    void SlideOutSettings()
    {
    }


    //about info
    public void AboutInfoIn()
    {
    }


    public void AboutInfoOut()
    {
    }

    void Fade(string _functCall, float _fromvalue, float _toValue)
    {
        // This overload calls the named update method on each step and sets no completion
        // callback.
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", _functCall, "easeType", iTween.EaseType.linear));
    }


    //Integers
    public void IntergerInfo(float _value)
    {
    }

    public void AboutInfo(float _value)
    {
    }


    public IEnumerator StoreIn(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        StorePage.SetActive(true);
    }

    void SlideInStore()
    {
    }

    public void StoreOut()
    {
        StorePage.SetActive(false);
    }

    public void SlideOutStore()
    {
    }



    //Daily Bonus
    public void DailyBonusIn()
    {
        Fade(0f, 0.75f);
        // The panel slides toward the mv_dailyBonus position set in the Inspector.
        script_dailyBonus.SetSlideValue(1f, 0f, mv_dailyBonus);
        Debug.Log("Money Before Claim:" + PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
    }

    public void DailyBonusOut()
    {
        Fade(0.75f, 0f);
        script_dailyBonus.SetSlideValue(1f, 0f, new Vector2(0, 1000));
        // The menu panel is turned back on by name one second after the bonus panel starts to
        // leave.
        Invoke("CallMenuUI", 1f);
    }

    /// <summary>
    /// A key is written only when it is absent, so saved progress is never overwritten and calling
    /// this more than once changes nothing.
    /// </summary>
    void PlayerPrefsSet()
    {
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

    public void SalePageIn()
    {
        salePage.SetActive(true);
    }

    //money
    public static void AddCoins(int addCoins)
    {
        // The stored total is read, added to and written back. For example, 120 stored plus 30
        // gives 150. A negative argument lowers the total, and nothing limits it.
        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + addCoins);

       
        // The checks run in order and only the first handler found is refreshed, so at most one
        // display updates per call.
        if (CarSelectionUIHandler.staticscript)
        {
            CarSelectionUIHandler.staticscript.UpdateMoneyText();
            // The handler's cached field is set to the new stored total.
            CarSelectionUIHandler.staticscript._moneyEarned = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);
            print("in carselection");
        }
        else if (LevelSelection.Instance)
        {
            LevelSelection.Instance.CheckAndShowCoins();
            print("in levelselection");
            
        }
        else if (UIHandler.staticscript)
        {
            UIHandler.staticscript.UpdateCashText();
            print("in levelcomplete");
        }
    }


    public void onDailyBonusClaim()
    {
        // This method adds no coins itself; the log shows whatever total is stored when it runs.
        DailyBonusOut();
        Debug.Log("Money after Claim:" + PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
    }

    }
