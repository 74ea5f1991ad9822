/*
 * Destroys every object tagged Player.
 */
using UnityEngine;

public class RemoveSpaceships : MonoBehaviour {
	
	private GameObject[] spaceships;

	public void ClearScreenFromBeetle() {
		spaceships = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject next_spaceship in spaceships) {
			Destroy (next_spaceship);
		}
	}
}
