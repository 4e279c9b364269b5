/*
 * Makes sure the scene has an event system on Awake by creating one, with a standalone input
 * module forced active, when none is found.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class EventSystemChecker : MonoBehaviour
{
	void Awake()
	{
		EventSystem system = FindObjectOfType<EventSystem>();
        
		if(!system)
		{
			GameObject referenceSystem = new GameObject("EventSystem");
			referenceSystem.AddComponent<EventSystem>();
			StandaloneInputModule referenceModule = referenceSystem.AddComponent<StandaloneInputModule>();
			referenceModule.forceModuleActive = true;
		}
	}
}
