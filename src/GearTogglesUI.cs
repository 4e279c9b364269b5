/*
 * Two seconds after start, finds the first active toggle in the gear group, parses its name into
 * Gearval as the gear number, and calls the callback registered through ReferenceToGear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GearTogglesUI : MonoBehaviour
{

    public static GearTogglesUI Instance;

    public ToggleGroup GearToggles;

    public int Gearval;

    GearReference gearCall;

    public delegate void GearReference();

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {

        Invoke("Call_after_Delay", 2f);

    }

    void Call_after_Delay()
    {

        GetActiveToggle(GearToggles);

    }

    public void GetActiveToggle(ToggleGroup group)
    {
        IEnumerable<Toggle> toggles = group.ActiveToggles();

        foreach (Toggle tog in toggles)
        {

            // A name that is not a number leaves Gearval at 0, because TryParse writes 0 when it
            // fails.
            int.TryParse(tog.name, out Gearval);

            if (Gearval == 1 && PlayerManager.staticscript != null)
            {

               

            }

            // ReferenceToGear must have supplied a callback before this runs.
            gearCall();

            break;

        }

    }

    public void ReferenceToGear(GearReference callBack)
    {

        gearCall = callBack;

    }

}
