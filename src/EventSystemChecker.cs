/*
 * Waits until the first frame ends, then spawns the eventSystem prefab if the scene has no
 * EventSystem.
 */
using System.Collections;
using UnityEngine;

public class EventSystemChecker : MonoBehaviour
{
    public GameObject eventSystem;
	private IEnumerator Start ()
	{
		yield return new WaitForEndOfFrame ();

		if ( !FindObjectOfType<UnityEngine.EventSystems.EventSystem>() )
			Instantiate (eventSystem);
	}
}
