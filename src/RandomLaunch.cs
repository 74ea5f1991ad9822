/*
 * Spawns a spaceship one to two units beyond a random screen edge, at depth -1.5, after waits of 4
 * to 8 seconds.
 */
using UnityEngine;

public class RandomLaunch : MonoBehaviour {
	private Camera cam;
	public GameObject spaceship;
	private Vector3 inst_pos;
	private Vector3 world_space;
	private float waiting_time;
	private float current_time;
	// Use this for initialization
	void Start () {
		cam = Camera.main;
		// The negation of this bottom-left corner is used as the top-right corner, which holds
		// when the camera is centered on the origin.
		world_space = cam.ScreenToWorldPoint (new Vector2 (0, 0));
	}
	
	// Update is called once per frame
	void Update () {
		current_time += Time.deltaTime;
		// waiting_time starts at zero, so the first ship appears on the first frame.
		if (current_time > waiting_time) {
			current_time = 0;
			// The integer overload excludes the maximum: waits are whole seconds from 4 to 8, and
			// edges are 1 to 4.
			waiting_time = Random.Range (4, 9);
			float rndm = Random.Range (1, 5);
			if (rndm == 1) {
				// Edge 1 is left, 2 is top, 3 is right and 4 is bottom.
				inst_pos = new Vector3 (Random.Range (world_space.x - 2, world_space.x - 1), Random.Range (world_space.y, world_space.y * -1), -1.5F);
			}
			if (rndm == 2) {
				inst_pos = new Vector3 (Random.Range (world_space.x, world_space.x * -1), Random.Range (world_space.y * -1 + 1, world_space.y * -1 + 2), -1.5F);
			}
			if (rndm == 3) {
				inst_pos = new Vector3 (Random.Range (world_space.x * -1 + 1, world_space.x * -1 + 2), Random.Range (world_space.y, world_space.y * -1), -1.5F);
			}
			if (rndm == 4) {
				inst_pos = new Vector3 (Random.Range (world_space.x, world_space.x * -1), Random.Range (world_space.y - 2, world_space.y - 1), -1.5F);
			}
			Instantiate (spaceship, inst_pos, Quaternion.identity);
		}
	}
}
