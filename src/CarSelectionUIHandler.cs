/*
 * Runs the car-selection screen. On Start it reads saved progress from PlayerPrefs: the
 * bought-vehicles string (a '1' marks an owned car), the video counters and the coins. It then
 * slides the panels in and starts the page sound and ads. CameraHandler calls CarCost and BarInfo
 * when the car changes. These start iTween value tweens, and their update callbacks write the
 * price text and the bar fill amounts. CarUnlockCheck switches the cost panel and buy button from
 * the cached string. BuyVehicle and SelectCar save new flags and then refresh that cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CarSelectionUIHandler : MonoBehaviour 
{
	/// <summary>
	/// OnEnable sets this only when no other instance holds it, and OnDisable clears it.
	/// CameraHandler reaches this screen through it.
	/// </summary>
	public static CarSelectionUIHandler staticscript;

    [Header ("Slide UI scripts")]
	public SlideUI script_Title;
	public SlideUI script_costPanel;
	public SlideUI script_back;
    public SlideUI script_UnlockCars;
    public SlideUI script_more;
	public SlideUI script_select;
	public SlideUI script_carInfoPanel;
    public SlideUI script_watchVideo;
    /// <summary>
    /// countText shows sv_videoCount, and countTextN shows sv_videoCount(N+1).
    /// </summary>
    public TextMesh countText;
    public TextMesh countText1;
    public TextMesh countText2;
    public TextMesh countText3;
    public TextMesh countText4;
    public TextMesh countText5;
    public TextMesh countText6;
    public TextMesh countText7;
    public TextMesh countText8;

	public GameObject store_unlockAllCarsBtn;
	public GameObject restorebtn;
	public StorePage _storepage;
	/// <summary>
	/// watchVideoBtnN belongs to car number N+1. BuyVehicle hides it when that car is bought.
	/// </summary>
	public GameObject watchVideoBtn1, watchVideoBtn2,watchVideoBtn3,watchVideoBtn4,watchVideoBtn5,watchVideoBtn6,watchVideoBtn7,watchVideoBtn8,watchVideoBtn9;

    [Header ("Slide UI position")]
    public Vector2 mv_titlePosi;
    public Vector2 mv_costPanelPosi;
    public Vector2 mv_backPosi;
    public Vector2 mv_UnlockCarsPosi;
    public Vector2 mv_morePosi;
	public Vector2 mv_selectPosi;
	public Vector2 mv_carInfoPanelPosi;
	public Vector2 mv_store;
	public Vector2 mv_storeItems;
    public Vector2 watchVideoPos;

	[Header ("Bar Info bar")]
	public Image mImg_barSpeed;

	[Header ("Bar Info bar")]
	public Image mImg_barBrake;

	[Header ("Bar Info bar")]
	public Image mImg_barHandling;

	/// <summary>
	/// Indexed like the bought string, with 0 for the first car. CarCost animates from the previous
	/// entry up to this one.
	/// </summary>
	public int[] mi_costOfCar;

	public Text mtext_carCost;
	public Text mtext_playerMoney;

	public GameObject mg_buyBtn;
	public Image mImg_storeAlpha;
	public Image mImg_closeStore;

	public BuyUnlockAnimation script_unlockAnim;

	/// <summary>
	/// Cached copy of the bought-vehicles preference, one char per car. It is re-read after every
	/// write so that CarUnlockCheck sees new purchases.
	/// </summary>
	string _stringVehicleBought;

    /// <summary>
    /// Read from StoreManager in Start. BuyVehicle compares car costs against it.
    /// </summary>
    public int _moneyEarned ;

    void OnEnable()
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}
	
	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

    // Use this for initialization
    void Start () 
	{
        // When the saved string equals the all-'1' value, the video and unlock-all controls are
        // hidden straight away.
        if (PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "111111111111111")
        {
            PurchaseSuccess_Cars();
            Debug.Log("CheckButtons vehicle");
        }
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111")
		{
		}

		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111" && PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "111111111111111")
		{
		}
           
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved counter shows 0.
        countText.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount).ToString();
        countText1.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount2).ToString();
        countText2.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount3).ToString();
        countText3.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount4).ToString();
        countText4.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount5).ToString();
        countText5.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount6).ToString();
        countText6.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount7).ToString();
        countText7.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount8).ToString();
        countText8.text = PlayerPrefs.GetInt(StaticVariables.sv_videoCount9).ToString();

        StaticVariables.mCurrentScene = e_SCENE_STATE.CarSelection;

        StartCoroutine(UiAllIn (0f));

        _stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
        
		_moneyEarned =  StoreManager.GET_COINS();

		UpdateMoneyText();

		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.CarSelectionPage();
			SoundManager.staticscript.Ambience();
		}

		// Ad actions run only when an AdManager instance exists.
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.Upgrade, LevelSelection.CurrentLevel, 0);
		}
	}

    public IEnumerator UiAllIn(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        script_Title.SetSlideValue(1f, 0.15f,mv_titlePosi);
        script_back.SetSlideValue(1f, 0.45f, mv_backPosi);

        script_watchVideo.SetSlideValue(1f, 0.45f, watchVideoPos);
        
        script_UnlockCars.SetSlideValue(1f, 0.45f, mv_UnlockCarsPosi);

        script_more.SetSlideValue(1f, 0.6f, mv_morePosi);

        script_carInfoPanel.SetSlideValue(1f, 0.9f, mv_carInfoPanelPosi);

        // Runs after the slides have been started, and may hide the unlock-all button when every
        // car is owned.
        ButtonUnlockAnim();
    }

    #region ValueTO methods
    public void BarInfo(string _funcName, float _value)
    {
        // iTween calls the method named by _funcName on each update with values from 0 to _value.
        // The tween lasts 0.5 s and starts after a 0.12 s delay. For example, "SpeedBar" fills
        // mImg_barSpeed.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _value, "time", 0.5f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", _funcName, "easeType", iTween.EaseType.linear));
    }

    void SpeedBar(float _value)
    {
        mImg_barSpeed.fillAmount = _value;
    }

    void HandleBar(float _value)
    {
        mImg_barHandling.fillAmount = _value;
    }



    void BrakeBar(float _value)
    {
        mImg_barBrake.fillAmount = _value;
    }
    #endregion
    public void CarCost(int _index)
	{
		// Owned cars and the first car skip the price animation, because CarUnlockCheck has
		// already hidden their cost panel.
		if(CarUnlockCheck(_index))
		{
			return;
		}

		// Animates the price up from the previous car's cost. For index 0 it starts from 0.
		iTween.ValueTo(gameObject, iTween.Hash("from", _index == 0 ? 0 : mi_costOfCar[_index-1], "to", mi_costOfCar[_index], "time", 0.5f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "CostShow", "easeType", iTween.EaseType.linear));
	}

	void CostShow(int _value)
	{
		// Value callback for the price tween, writing each animated number to the cost text.
		mtext_carCost.text = _value.ToString();
	}

public bool CarUnlockCheck(int _index)
	{
		// A '1' at _index, or _index 0 even with an empty string, hides the cost panel and buy
		// button and returns true. Otherwise both are shown and false is returned. For example,
		// "110…" with index 2 gives false. The select button is hidden in every branch.
		if(_stringVehicleBought.Length > 0 && _stringVehicleBought.Substring(_index,1) == "1")
		{

			script_select.gameObject.SetActive(false);
			script_costPanel.gameObject.SetActive (false);
			mg_buyBtn.SetActive(false);
			return true;

		}
        else if (_index == 0)
		{

			script_select.gameObject.SetActive(false);
			script_costPanel.gameObject.SetActive (false);
			mg_buyBtn.SetActive(false);
			return true;
		}
		else
		{
			script_select.gameObject.SetActive(false);
			script_costPanel.gameObject.SetActive (true);
			mg_buyBtn.SetActive(true);
			return false;
		}
	}

	public void BuyVehicle(int _index)
	{
		// A copy taken before any change; the all-bought loop below reads it after the purchased
		// slot is set.
		char[] tempChar = _stringVehicleBought.ToCharArray();
		Debug.Log ("tempChar ::" + tempChar.Length);
        // The purchase goes through when coins cover the cost or VehicleVideoManager.videounlock
        // is set. The video path takes no coins.
        if(mi_costOfCar[_index] <= _moneyEarned || (VehicleVideoManager.videounlock == true))
        {
            tempChar[_index] = '1';
            string tempString = new string(tempChar);
            PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, tempString);

            Debug.LogError("count:::" + _index);

            if(VehicleVideoManager.videounlock == true)
            {
                Debug.Log("videolock Bool is:::" + VehicleVideoManager.videounlock);
            }
            else
            {
                // Coins are deducted only for coin purchases, and only after the bought string has
                // been saved. ADDCOINS also lowers _moneyEarned, which the next purchase checks.
                StoreManager.ADDCOINS(-mi_costOfCar[_index]);
            }
            
           
            // _index+1 is the car's 1-based number. Car k, from 2 to 10, hides watchVideoBtn(k-1)
            // and zeroes its video counter. Cars 3 and 5 also hide a share button.
            if (_index+1 == 2)
            {
                staticscript.watchVideoBtn1.SetActive(false);
                
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount, 0);
            }

            if (_index+1 == 3)
            {
				staticscript.watchVideoBtn2.SetActive(false);
                
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount2, 0);
				CameraHandler.staticscript.shareBtn1.SetActive (false);
            }

            if (_index+1 == 4)
            {
                staticscript.watchVideoBtn3.SetActive(false);
                
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount3, 0);
            }

            if (_index+1 == 5)
            { 
                staticscript.watchVideoBtn4.SetActive(false);
                
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount4, 0);
				CameraHandler.staticscript.shareBtn2.SetActive (false);
            }

            if (_index+1 == 6)
            {
                staticscript.watchVideoBtn5.SetActive(false);
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount5, 0);
            }

            if (_index+1 == 7)
            { 
                staticscript.watchVideoBtn6.SetActive(false);
               
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount6, 0);
            }

            if (_index+1 == 8)
            {
                staticscript.watchVideoBtn7.SetActive(false);
               
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount7, 0);
            }

            if (_index+1 == 9)
            {
                staticscript.watchVideoBtn8.SetActive(false);
               
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount8, 0);
            }

            if (_index+1 == 10)
            {
                staticscript.watchVideoBtn9.SetActive(false);
                
                PlayerPrefs.SetInt(StaticVariables.sv_videoCount9, 0);
            }

            // The cache is refreshed before CarUnlockCheck so the newly bought car gets its buy
            // button and cost panel hidden.
            _stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
            CarUnlockCheck(_index);
            

            UpdateMoneyText();
        }
        else
        {
            Debug.Log("videolock Bool is:::" + VehicleVideoManager.videounlock);
            Debug.Log("Not Enough Money");
            // With too few coins and no video unlock, AdManager.BuyItem(1, true) is called if an
            // instance exists.
            if (AdManager.instance)
                AdManager.instance.BuyItem (1, true);
        }


		bool _areAllCarsBought = true;
		// Looks at the flags as they were on entry plus any purchase just made. A bought last car
		// triggers LastCarBought once, on the loop's last pass.
		for(int i = 0; i < tempChar.Length; i = i + 1)
		{
			if(tempChar[i] != '1')
			{
				_areAllCarsBought = false;
			}

			if(i == tempChar.Length - 1 && tempChar[i] == '1')
			{
				AchievementHandler.staticscript.LastCarBought();
			}
		}
		
		// An empty tempChar leaves this flag true, since the loop never runs.
		if(_areAllCarsBought)
		{
			AchievementHandler.staticscript.AllCarsBought();
		}
	}
	
	public void SelectCar()
	{
		_stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
		// CarSelected is 1-based, so the flag read is at CarSelected()-1. Car 1 is always
		// selectable.
		if(_stringVehicleBought.Length > 0 && _stringVehicleBought.Substring(CameraHandler.staticscript.CarSelected() - 1,1) == "1" || CameraHandler.staticscript.CarSelected() == 1)
		{
            StaticVariables.sv_iselectedCar = CameraHandler.staticscript.CarSelected();

            // Levels 1–15 map to a theme by remainder after dividing by 3: remainder 1 is desert,
            // 2 is snow and 0 is night. For example, level 8 gives snow. Any other level keeps the
            // previous sv_sLoadScene.
            if (LevelSelection.CurrentLevel == 1 || LevelSelection.CurrentLevel == 4 || LevelSelection.CurrentLevel == 7 || LevelSelection.CurrentLevel == 10 || LevelSelection.CurrentLevel == 13)
            {
                StaticVariables.sv_sLoadScene = "DesertTheme";
            }
            else if (LevelSelection.CurrentLevel == 2 || LevelSelection.CurrentLevel == 5 || LevelSelection.CurrentLevel == 8 || LevelSelection.CurrentLevel == 11 || LevelSelection.CurrentLevel == 14)
            {
                StaticVariables.sv_sLoadScene = "SnowTheme";
            }
            else if (LevelSelection.CurrentLevel == 3 || LevelSelection.CurrentLevel == 6 || LevelSelection.CurrentLevel == 9 || LevelSelection.CurrentLevel == 12 || LevelSelection.CurrentLevel == 15)
            {
                StaticVariables.sv_sLoadScene = "NightTheme";
            }

            // The chosen theme is passed on in StaticVariables.sv_sLoadScene, while the scene
            // named LoadScene is the one opened.
            SceneManager.LoadScene("LoadScene");
        }
		else if(StoreManager.CHECK_AND_DEDUCTCOINS(mi_costOfCar[CameraHandler.staticscript.CarSelected() - 1]))
		{
            
            char[] tempChar = _stringVehicleBought.ToCharArray();
            Debug.Log ("tempChar ::" + tempChar.Length);
		    tempChar[CameraHandler.staticscript.CarSelected() - 1] = '1';
            string tempString = new string(tempChar);
            PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, tempString);
			_stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
			CarUnlockCheck(CameraHandler.staticscript.CarSelected() - 1);
        }
		else
		{
            if (AdManager.instance)
                AdManager.instance.BuyItem (1, true);
        }
	}
	
	public void UpdateMoneyText()
	{
		// Reads coins directly from PlayerPrefs rather than from _moneyEarned.
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	public void StoreIn()
	{
		_storepage.Open();
	}

	public void StoreOut()
	{
		_storepage.close();
	}

	void Fade(float _fromvalue, float _toValue)
	{
		// Tweens the alpha of mImg_storeAlpha through FadeValue over 0.35 s, after a 0.12 s delay.
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	void FadeValue(float _value)
	{
		mImg_storeAlpha.color = new Color(mImg_storeAlpha.color.r, mImg_storeAlpha.color.g, mImg_storeAlpha.color.b, _value);
	}

	public void ButtonUnlockAnim()
	{
		script_unlockAnim.UnlockCarBtn();
	}

	public void PurchaseSuccess_Cars()
	{
		print("unlock all cars suc");
        script_watchVideo.gameObject.SetActive(false);
        script_UnlockCars.gameObject.SetActive(false);
        watchVideoBtn1.SetActive(false);
        watchVideoBtn2.SetActive(false);
        watchVideoBtn3.SetActive(false);
        watchVideoBtn4.SetActive(false);
        watchVideoBtn5.SetActive(false);
        watchVideoBtn6.SetActive(false);
        watchVideoBtn7.SetActive(false);
        watchVideoBtn8.SetActive(false);
        watchVideoBtn9.SetActive(false);

		store_unlockAllCarsBtn.SetActive(false);
		CameraHandler.staticscript.shareBtn1.SetActive (false);
		CameraHandler.staticscript.shareBtn2.SetActive (false);
		// The cache is read before the write below, so it keeps the older string until something
		// re-reads it.
		_stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
		PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "111111111111111");
	}

	public static void UNLOCK_ALL_CARS()
	{
		PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "111111111111111");
		// Reloading the scene runs Start again, which sees the all-'1' string and calls
		// PurchaseSuccess_Cars.
		Application.LoadLevel(Application.loadedLevelName);
	}

	void Update()
	{
		// Called every frame so the money text follows any change to the saved coin count.
		UpdateMoneyText();
	}
}
