/*
 * Places a flare at the ship's x and y. Its depth then rises by a growing step until z reaches 4,
 * then falls; the flare is destroyed once z drops below -40.
 */
using UnityEngine;

public class SpaceshipInstantFlareController : MonoBehaviour {
	public GameObject spaceship;
	private float time;
	private bool flare_increases = true;
	private Vector3 new_flare_pos;

	// Use this for initialization
	void Start () {
		new_flare_pos = spaceship.GetComponent<Transform> ().position;
		new_flare_pos.z = gameObject.transform.position.z;
		gameObject.transform.position = new_flare_pos;
	}
	
	// Update is called once per frame
	void Update () {
		// time keeps accumulating, so each frame's step is larger and the flare speeds up in both
		// directions.
		time += Time.deltaTime * 10;
		if (new_flare_pos.z < 4 && flare_increases) {
			new_flare_pos.z += time;
		} else {
			flare_increases = false;
			new_flare_pos.z -= time;
		}
		if (new_flare_pos.z < -40) {
			Destroy (gameObject);
		}
		gameObject.transform.position = new_flare_pos;
	}
}
