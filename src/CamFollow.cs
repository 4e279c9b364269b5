/*
 * Keeps the camera easing toward a point above and behind the chosen target, with Target[0] moved
 * to the selected car each frame. Update computes that point, and LateUpdate moves toward it at a
 * rate set by smoothed car speed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CamFollow : MonoBehaviour
{
	public List<Transform> Target;
	float speed;
	public Rigidbody _rdgbody;
	Vector3 pos,Initialpos;
	public int Index;
	public float offvalY=2f;
	public float offValZ=5;
	public static bool isinAir=false;
	void Start()
	{
		isinAir = false;
		// The rigidbody lookup waits one second; until it is found, LateUpdate returns early.
		Invoke("Init",1);	
	}
	void Init()
	{
		Initialpos = transform.position;
		if (GameManager.staticscript.mg_playerCarArray [StaticVariables.sv_iselectedCar - 1] != null && GameManager.staticscript.mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody> ()) {
			_rdgbody = GameManager.staticscript.mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody> ();
		}
	}
	public void SetCamviews()
	{
	}

	void LateUpdate () 
	{
			if(Target.Count <= 0 || Target[Index] == null || _rdgbody == null) return;
			Target[0].transform.position=_rdgbody.transform.position;
		if(isinAir)
		{
			// While airborne the camera drifts back toward 12 units behind, versus 10 grounded.
			offValZ=Mathf.Lerp(offValZ,12,Time.deltaTime*1f);
		}
		else
		{
			offValZ=Mathf.Lerp(offValZ,10,Time.deltaTime*1f);
		}
		 
		
		if(!GameManager.staticscript.isPreLevelFail)
			speed=Mathf.Lerp(speed,(_rdgbody.velocity.magnitude)*3.6f,Time.deltaTime*1.5f);
		if(!isinAir)
		{
			if(speed<5f)
			{
				transform.position = Vector3.Lerp(transform.position,pos,1.5f *Time.deltaTime);
			}
			else
			{
			transform.position = Vector3.Lerp (transform.position, pos, speed / 4f * Time.deltaTime);
		}
		}
		else
		{
			transform.position = Vector3.Lerp (transform.position, pos, speed / 4f * Time.deltaTime);
		}

		}
	void Update()
	{
		pos=Target[Index].position;
		pos.y+=offvalY;
		pos.z-=offValZ;
	}
public void ChangeCam()
	{
		Index++;
		// Cycles through 0, 1 and 2.
		if(Index>2)
			Index=0;
	}
}
