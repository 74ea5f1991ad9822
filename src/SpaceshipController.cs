/*
 * Moves the ship under pulls from every planet and star found at start. Each frame at time scale
 * 1, the summed pull is added to the velocity. The sprite then turns to face the cursor while
 * LaunchDetector reports a held press, and the direction of travel otherwise.
 */
using UnityEngine;

public class SpaceshipController : MonoBehaviour {
	public const float radian = 57.295776f;
	public GameObject[] planets;
	public GameObject[] stars;
	private Rigidbody2D spaceship;
	public bool was_omd_called;
	public Camera cam;
	public float gravity_const = 1f;

	// Use this for initialization
	void Start () {
		// The lists are filled once, so only bodies present at start pull the ship.
		planets = GameObject.FindGameObjectsWithTag ("Planet");
		stars = GameObject.FindGameObjectsWithTag ("Star");
		spaceship = gameObject.GetComponent<Rigidbody2D> ();
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 1f) {
			// The force is added once per frame with no Time.deltaTime factor.
			spaceship.velocity = SpaceshipVelocity ();
			SpaceshipRotation ();
		}
	}

	private Vector2 SpaceshipVelocity () {
		Vector2 force = ResultantForce ();
		return new Vector2 (spaceship.velocity.x + force.x, spaceship.velocity.y + force.y);
	}

	private Vector2 ResultantForce () {
		// The ship's own position acts as a starting marker: while the running total still equals
		// it, ResultantVector returns the body's force alone rather than adding it to the total.
		Vector2 result = new Vector2 (spaceship.position.x, spaceship.position.y);
		foreach (GameObject next_planet in planets) {
			result = ResultantVector (result, next_planet.transform.position, gravity_const);
		}
		foreach (GameObject next_star in stars) {
			// A star pulls twenty times harder than a planet at the same distance.
			result = ResultantVector (result, next_star.transform.position, gravity_const * 20);
		}
		return result;
	}

	private Vector2 ResultantVector (Vector2 total, Vector2 body_pos, float G) {
		if (total.x == spaceship.position.x && total.y == spaceship.position.y) {
			float tan = (spaceship.position.y - body_pos.y) / (spaceship.position.x - body_pos.x);
			float alpha = Mathf.Atan (tan);
			float x = spaceship.position.x - body_pos.x;
			float y = spaceship.position.y - body_pos.y;
			float r = Mathf.Sqrt (x * x + y * y);
			// The pull falls with the fourth power of distance. Atan gives a direction only in the
			// right half-plane, so znak(-x) flips it toward the body. With G 1 and a body 2 units
			// to the right, x is -2 and the force is (0.0625, 0).
			float force = G / (r * r* r* r) * znak (-x);
			return new Vector2 (force * Mathf.Cos (alpha), force * Mathf.Sin (alpha));
		}
		else {
			float tan = (spaceship.position.y - body_pos.y) / (spaceship.position.x - body_pos.x);
			float alpha = Mathf.Atan (tan);
			float x = spaceship.position.x - body_pos.x;
			float y = spaceship.position.y - body_pos.y;
			float r = Mathf.Sqrt (x * x + y * y);
			float force = G / (r * r* r* r) * znak (-x);
			return new Vector2 (force * Mathf.Cos (alpha) + total.x, force * Mathf.Sin (alpha) + total.y);
		}
	}

	/// <summary>
	/// Returns -1 for negative input and 1 otherwise, including zero.
	/// </summary>
	float znak (float a) {
		if (a < 0) {
			return -1 ;
		}
		return 1;
	}

	private void SpaceshipRotation () {
		if (was_omd_called) {
			Vector3 mousePos = cam.ScreenToWorldPoint (Input.mousePosition);
			Vector2 dir = new Vector2 (mousePos.x - gameObject.transform.position.x, mousePos.y - gameObject.transform.position.y);
			// Atan covers a half-turn, so -90 or +90 is chosen by the sign of x to point the
			// sprite's up axis at the cursor: a cursor directly right gives -90.
			float angle = Mathf.Atan (dir.y / dir.x) * radian;
			if (dir.x > 0) {
				spaceship.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle - 90f));
			} else {
				spaceship.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90f + angle));
			}
		} else {
			// The same rule applied to velocity keeps the up axis along the direction of travel.
			float angle = Mathf.Atan (spaceship.velocity.y / spaceship.velocity.x) * radian;
			if (spaceship.velocity.x > 0) {
				spaceship.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle - 90f));
			} else {
				spaceship.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90f + angle));
			}
		}
	}
}
