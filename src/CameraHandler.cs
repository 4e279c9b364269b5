/*
 * Runs the car-selection carousel. It keeps a 1-based index into mt_vehicleArray and shows only
 * the vehicle at that index minus one. NextCar and PrevCar set the menu state to None and hide the
 * button group. After 0.3 s, ActivateChangeGroup shows the buttons again, sets the state to
 * CarSelection and sends the cost and stat bars to CarSelectionUIHandler. CarBaseAnimGoDown lowers
 * the base's parent and schedules the car change.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour
{
	public static CameraHandler staticscript;

	[Header("The transform of Vehicles")]
	public Transform[] mt_vehicleArray;
	
	[Header("The Positions of Camera as per Vehicles")]
	public Vector3[] mv_camPosiArray;

	public GameObject mg_btnChangeGroup;

	int mi_carIndex;
	
	public GameObject carBase;

    public GameObject carBaseMoveToPos;

    private Transform carBaseParent;

    public bool isNextCarClick, isPreviousCarClick;

	public GameObject shareBtn1, shareBtn2;

    private Quaternion carsInitRotation;

	void OnEnable()
	{
		if (staticscript == null) 
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if (staticscript != null) 
		{
			staticscript = null;
		}
	}

	void Start () 
	{
		// Element 0 stays visible, and every other vehicle is hidden below.
		mi_carIndex = 1;
		Invoke("ActivateChangeGroup",2);

		for(int i = 1; i < mt_vehicleArray.Length; i++)
		{
			mt_vehicleArray[i].gameObject.SetActive(false);
		}

        // The first two children of mg_btnChangeGroup are taken as the next and previous buttons,
        // in that order.
        nextBtn = mg_btnChangeGroup.gameObject.transform.GetChild(0).gameObject;
        previousBtn = mg_btnChangeGroup.gameObject.transform.GetChild(1).gameObject;

        previousBtn.SetActive(false);

        carBaseParent = carBase.gameObject.transform.parent;

        Debug.Log("name:" + carBaseParent.name);
    }

    public void CarBaseAnimGoDown()
    {
        // The base drops to y -15 in 0.3 s, then OnComplete calls CarBaseAnimGoUp, which raises it
        // during 0.3–0.6 s. The car swap is invoked at 0.5 s, while the base is rising.
        iTween.MoveTo(carBaseParent.gameObject, iTween.Hash("y", -15, "time", 0.3f, "easetype", iTween.EaseType.linear, "OnComplete", "CarBaseAnimGoUp", "OnCompleteTarget", gameObject));

        if (isNextCarClick)
        {
            Invoke("NextCar", 0.5f);
        }
        else if (isPreviousCarClick)
        {
            Invoke("PrevCar", 0.5f);
        }
    }

    public void CarBaseAnimGoUp()
    {
        iTween.MoveTo(carBaseParent.gameObject, iTween.Hash("y", 0, "time", 0.3f, "easetype", iTween.EaseType.linear));
    }

    void ResetPositionOfCarAndBase()
    {
        carBase.transform.localRotation = Quaternion.Euler(0, -80, 0);

        for (int i = 1; i < mt_vehicleArray.Length; i++)
        {
            mt_vehicleArray[i].localRotation = Quaternion.Euler(0, -180, 0);

            // When the first car is current, element 0 also gets the -180 rotation. Otherwise only
            // elements 1 and up are reset.
            if (mi_carIndex == 1)
            {
                mt_vehicleArray[mi_carIndex - 1].localRotation = Quaternion.Euler(0, -180, 0);
            }
        }
    }

	public void NextCar()
	{
        StaticVariables.enum_MenuState = e_MenuState.None;

        mg_btnChangeGroup.SetActive(false);

        if (mi_carIndex < mt_vehicleArray.Length)
		{
			mi_carIndex ++;

			previousBtn.SetActive(true);

            Invoke("ActivateChangeGroup", changeButtonTime);

            // Example with 5 vehicles, going from index 4 to 5: each pass enables element i and
            // disables i-1, which leaves only element 4 visible. Then 5 >= 5 hides the next
            // button.
            for (int i = 1; i < mi_carIndex; i = i+1)
			{
				mt_vehicleArray[i].gameObject.SetActive(true);
				mt_vehicleArray[i - 1].gameObject.SetActive(false);
                ResetPositionOfCarAndBase();
            }

			if(mi_carIndex >= mt_vehicleArray.Length)
			{
				nextBtn.gameObject.SetActive(false);
			}
		}
		else
		{
			mi_carIndex = 1;
		}
	}

	public void PrevCar()
	{
        StaticVariables.enum_MenuState = e_MenuState.None;

        mg_btnChangeGroup.SetActive(false);

        mi_carIndex --;

		nextBtn.SetActive(true);

        Invoke("ActivateChangeGroup", changeButtonTime);

        // Each pass shows element mi_carIndex-1 and hides the element after it.
        for (int i = 1; i <= mi_carIndex ; i = i+1)
		{
			mt_vehicleArray[mi_carIndex - 1].gameObject.SetActive(true);
			mt_vehicleArray[mi_carIndex].gameObject.SetActive(false);
            ResetPositionOfCarAndBase();
        }
		
		if(mi_carIndex <= 1)
		{
			previousBtn.SetActive(false);
		}

		CarSelectionUIHandler.staticscript.CarUnlockCheck(mi_carIndex - 1);
	}

    private GameObject nextBtn, previousBtn;
    private float changeButtonTime = 0.3f;

    public void ActivateChangeGroup()
	{
		mg_btnChangeGroup.SetActive(true);

		StaticVariables.enum_MenuState = e_MenuState.CarSelection;

        Debug.Log("mi_carIndex:=" + mi_carIndex);
		CarSelectionUIHandler.staticscript.CarCost(mi_carIndex - 1);

        // Car k gets 0.07·(k−0.75), 0.05·(k−0.65) and 0.09·(k−0.55). For example, car 3 gets speed
        // 0.1575. Car 1 uses fixed values instead.
        if (mi_carIndex == 1)
        {
            CarSelectionUIHandler.staticscript.BarInfo("SpeedBar", 0.07f);
            CarSelectionUIHandler.staticscript.BarInfo("BrakeBar", 0.05f);
            CarSelectionUIHandler.staticscript.BarInfo("HandleBar", 0.09f);
        }
        else
        {
            CarSelectionUIHandler.staticscript.BarInfo("SpeedBar", 0.07f * (mi_carIndex - 0.75f));
            CarSelectionUIHandler.staticscript.BarInfo("BrakeBar", 0.05f * (mi_carIndex - 0.65f));
            CarSelectionUIHandler.staticscript.BarInfo("HandleBar", 0.09f * (mi_carIndex - 0.55f));

        }
    }

	public int CarSelected()
	{
		return mi_carIndex;
	}

	void CheckShareButtons()
	{
        Debug.Log("sv_shareBtn1 >>>>>>>>>>>>" + PlayerPrefs.GetString(StaticVariables.sv_shareBtn1));

		// A share button appears only for car 3 or car 5, and only while its saved flag is the
		// string "false".
		if(mi_carIndex == 3 && PlayerPrefs.GetString(StaticVariables.sv_shareBtn1) == "false")
		{
            shareBtn1.SetActive(true);
		}
		else
		{
            shareBtn1.SetActive(false);
		}

		if(mi_carIndex == 5 && PlayerPrefs.GetString(StaticVariables.sv_shareBtn2) == "false")
		{
            shareBtn2.SetActive(true);
		}
		else
		{
			shareBtn2.SetActive(false);
		}
	}
}
