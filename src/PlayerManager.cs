/*
 * Freezes and releases the selected car through GameManager.staticscript's car array, indexed by
 * the 1-based sv_iselectedCar. StopCar zeroes both velocities and makes the body kinematic;
 * StartCar only clears isKinematic, so the car restarts from rest.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	public static PlayerManager staticscript;

	void OnEnable ()
	{
		if (staticscript == null) {
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	/// <summary>
	/// Halts the selected car: no velocity and kinematic until StartCar.
	/// </summary>
	public void StopCar ()
	{
		Rigidbody _body = SelectedCarBody ();
		_body.velocity = Vector3.zero;
		_body.angularVelocity = Vector3.zero;
		_body.isKinematic = true;
	}

	public void StartCar ()
	{
		SelectedCarBody ().isKinematic = false;
	}

	Rigidbody SelectedCarBody ()
	{
		// This needs an enabled GameManager in the scene and a car object with a Rigidbody.
		return GameManager.staticscript.mg_playerCarArray [StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody> ();
	}
}
