/*
 * Hides an unlock-all button once everything it sells is owned. UnlockCarBtn compares the saved
 * bought-vehicles string with the all-'1' value, and UnlockLevelBtn compares the saved level count
 * with 24. Each acts only on an object with its expected name. Disabling the object removes a
 * running iTween.
 */
using UnityEngine;
using System.Collections;

public class BuyUnlockAnimation : MonoBehaviour 
{
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
		StopTweenBtn();
	}

	void Start () 
	{
		 
	}

	void PlayBtnAnimation()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("Scale",new Vector3(1.1f, 1.1f, 1.1f),"time", 1f,"easetype", iTween.EaseType.easeInOutBack,"LoopType", iTween.LoopType.pingPong));
	}

	public void UnlockCarBtn()
	{
		if (gameObject.name == "Btn_UnlockAllCars")
		{
			if (PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "111111111111111")
			{
				gameObject.SetActive(false);
			}
		}
	}

    public void UnlockLevelBtn()
    {
        if (gameObject.name == "Btn_UnlockAllLevels")
        {
            // Example: a stored count of 24 or more hides the button, and 23 leaves it visible.
            if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= 24)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void StopTweenBtn()
	{
		if(GetComponent<iTween>())
		{
			Destroy(GetComponent<iTween>());
		}
	}

	IEnumerator DelayInTween(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		iTween.ScaleTo(gameObject, iTween.Hash("Scale",new Vector3(0.9f, 0.9f, 0.9f),"time", 1,"easetype", iTween.EaseType.linear,"LoopType", iTween.LoopType.pingPong));
	}
}
