/*
 * Collects the direct children tagged "Wheel" into wheelTransform. GoForward asks CameraHandler's
 * static instance to show the car-change buttons again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarDisplayHandler : MonoBehaviour
{
	public Vector3 mv_goToPosi;
	public Vector3 mv_backToPosi;
	
	public List<Transform> wheelTransform;
	
	void Start () 
	{
		foreach(Transform _trans in transform)
		{
			if(_trans.tag == "Wheel")
			{
				wheelTransform.Add(_trans);
			}
		}
	}

	void Update () 
	{

	}

	public void GoForward()
	{	
		ActivateButton();
		
		for(int i = 0; i < wheelTransform.Count; i++)
		{
		}
	}
	
	public void GoBackward()
	{
		for(int i = 0; i < wheelTransform.Count; i++)
		{
		}
	}

	public void ActivateButton()
	{
		CameraHandler.staticscript.ActivateChangeGroup();
	}
}
