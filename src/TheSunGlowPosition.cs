/*
 * Picks a new depth up to half a unit below the start every 0.05 seconds. Each frame the glow
 * follows the sun's x and y when is_it_sun_glow is set, and stays at its start x and y otherwise.
 */
using UnityEngine;

public class TheSunGlowPosition : MonoBehaviour {

	public bool is_it_sun_glow;
	public GameObject the_sun;
	private Transform the_suns_transform;
	private Vector3 start_pos;

	private float new_z;
	private float time;

	// Use this for initialization
	void Start () {
		if (is_it_sun_glow) {
			// The transform is fetched only when the flag is set, and the same flag guards its use
			// each frame.
			the_suns_transform = the_sun.GetComponent<Transform> ();
		}
		start_pos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if (time > 0.05F) {
			time = 0;
			new_z = Random.Range (start_pos.z - 0.5F, start_pos.z);
		}
		if (is_it_sun_glow) {
			gameObject.transform.position = new Vector3 (the_suns_transform.position.x, the_suns_transform.position.y, new_z);
		} else {
			gameObject.transform.position = new Vector3 (start_pos.x, start_pos.y, new_z);
		}
	}
}
