/*
 * Runs a level-selection screen from a stored count of unlocked levels. On start, the count is set
 * to 1 if it is missing. The screen then hides the unlock button once 10 or more levels are open,
 * scrolls the content strip to the page holding the furthest unlocked level, clears lock marks and
 * notifies the ad manager. Choosing an unlocked level stores it in static fields and loads the
 * loading scene bound for car selection; a locked choice asks the ad manager to sell the level
 * unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

    /// <summary>
    /// Static, so the chosen level outlives scene loads; Start passes it to the ad manager.
    /// </summary>
    public static int CurrentLevel = 2;

    public Text TotalCoins;
    public StorePage _storepage;
	private static LevelSelection _instance;
	 public Sprite StarImg;
	
    public GameObject UnlockBtn;
    public GameObject Content;
    public GameObject[] AllLevels;
	
	
	/// <summary>
	/// Falls back to a scene search when read before Awake has stored this object.
	/// </summary>
	public static LevelSelection Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LevelSelection>();
			}
			return LevelSelection._instance;
		}
	}
    void Awake()
    {
        _instance = this;
    }
    public void Open()
    {
        gameObject.SetActive(true);
    }
    public void close()
    {
        gameObject.SetActive(false);
    }
    public void CheckAndShowCoins()
    {
        TotalCoins.text = StoreManager.GET_COINS().ToString();
    }
    public void Home()
    {
        StaticVariables.sv_sLoadScene = "MenuScene";
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadScene");
    }

    public void OpenStorePage()
    {
        _storepage.Open();
    }

    void Start()
    {
        if (!PlayerPrefs.HasKey(StoreManager.LevelsUnlock))
            PlayerPrefs.SetInt(StoreManager.LevelsUnlock, 1);

        if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) >= 10)
        {
            UnlockBtn.SetActive(false);
        }
        // Each band of three counts maps to a fixed strip offset, e.g. a count of 5 falls in 4–6
        // and gives -1903; counts above 15 leave the strip where it is.
        if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) < 4)
        {
            Content.transform.position = new Vector3(-631.5f, 0, 0);

        }
        else if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) > 3 && PlayerPrefs.GetInt(StoreManager.LevelsUnlock) < 7)
        {
            Content.transform.position = new Vector3(-1903, 0, 0);
        }
        else if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) > 6 && PlayerPrefs.GetInt(StoreManager.LevelsUnlock) < 10)
        {
            Content.transform.position = new Vector3(-3174, 0, 0);
        }
        else if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) > 9 && PlayerPrefs.GetInt(StoreManager.LevelsUnlock) < 13)
        {
            Content.transform.position = new Vector3(-4448, 0, 0);
        }
        else if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) > 12 && PlayerPrefs.GetInt(StoreManager.LevelsUnlock) < 16)
        {
            Content.transform.position = new Vector3(-5714, 0, 0);
        }

        CheckLevelLock();

        if (AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection, CurrentLevel, 0);

    }

    public void ChooseLevel(int LevelNo = 0)
    {

        // Levels are numbered from 1, so a count of 3 opens levels 1 to 3; the default 0 always
        // passes.
        if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) >= LevelNo)
        {
            CurrentLevel = LevelNo;
            StaticVariables.sv_ilevelSelected = LevelNo;
            StaticVariables.sv_sLoadScene = "CarSelection";
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadScene");
        }
        else {
			if(AdManager.instance)
            	AdManager.instance.BuyItem(ShopCategory.LevelsUnlock, true, null);
        }
            
    }

    public void CheckLevelLock()
    {
        for (int i = 0; i < AllLevels.Length; i++)
        {
            // Entry i is level i+1, so a count of 3 clears entries 0–2 and leaves later entries
            // showing their lock.
            if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) > i)
            {
                AllLevels[i].GetComponentInChildren<Text>().text = string.Empty;
                AllLevels[i].GetComponentInChildren<Text>().gameObject.GetComponentInChildren<Image>().enabled = false;
            }


        }
    }
    public void UnlockAllLevels()
    {
    }

    public static void UNLOCK_ALL_LEVELS()
    {
        // Reloads the current scene so Start runs again with the new count.
        PlayerPrefs.SetInt(StoreManager.LevelsUnlock, 15);
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void WatchVideo()
    {
    }

    void Update()
    {
        // Polls the coin total every frame, so purchases show without an explicit refresh.
        CheckAndShowCoins();
    }
}
