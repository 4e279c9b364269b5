/*
 * On enable, resets the index to the first object and shows that object's name on the label.
 */
using UnityEngine;

public class SimpleActivatorMenu : MonoBehaviour {

    public GUIText camSwitchButton;

    public GameObject[] objects;

    private int currentActiveObject;

    private void OnEnable()
    {
        currentActiveObject = 0;
        camSwitchButton.text = objects[currentActiveObject].name;
    }
}
