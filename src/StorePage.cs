/*
 * Open and close only switch this object's active state.
 */
using UnityEngine;

public class StorePage : MonoBehaviour
{
	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void close ()
	{
		gameObject.SetActive (false);
	}
}
