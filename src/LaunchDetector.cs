/*
 * Turns a press and release on this collider into the ship's launch. While the ship exists, the
 * detector follows its x and y. A press tells SpaceshipController to aim the ship at the cursor.
 * Release turns that off, sets the ship's velocity toward the cursor, shows the nitro and records
 * the launch in StartVelocity.
 */
using UnityEngine;

public class LaunchDetector : MonoBehaviour{
	public const float radian = 57.295776f;
	private Camera cam;
	private GameObject ship;
	private Rigidbody2D ship_physics;
	private bool is_clicked;
	private bool was_omdown_called;
	public AudioSource launch_sound;
	public GameObject nitro;

	// Use this for initialization
	void Start () {
		cam = Camera.main;
		ship = GameObject.FindGameObjectWithTag ("Player");
		ship_physics = ship.GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (ship != null) {
			gameObject.transform.position = new Vector3 (ship.transform.position.x, ship.transform.position.y, gameObject.transform.position.z);
		}
	}

	void OnMouseDown() {
		// is_clicked is never cleared, so only the first press arms a launch.
		if (!is_clicked) {
			is_clicked = true;
			was_omdown_called = true;
			ship.GetComponent<SpaceshipController> ().was_omd_called = true;
		}
	}
	void OnMouseUp() {
		if (is_clicked && was_omdown_called) {
			launch_sound.Play ();
			Vector3 mp = cam.ScreenToWorldPoint (Input.mousePosition);
			// Velocity is one third of the offset from the ship to the release point: releasing 6
			// units to the right gives (2, 0).
			ship_physics.velocity = new Vector2 ((mp.x - gameObject.transform.position.x) / 3, (mp.y - gameObject.transform.position.y) / 3);
			was_omdown_called = false;
			ship.GetComponent<SpaceshipController> ().was_omd_called = false;
			nitro.SetActive (true);
			ship.GetComponent<StartVelocity> ().is_launched = true;
			// The velocity is read back after it is assigned, so start_speed equals the launch
			// velocity that FuelController scales from.
			ship.GetComponent<StartVelocity> ().start_speed = ship.GetComponent<Rigidbody2D> ().velocity;
		}
	}
}
