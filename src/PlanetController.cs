/*
 * Moves a planet along an ellipse whose center follows a focus body. Each frame at time scale 1,
 * it rotates the focus body's position by alfa, adds the offset fixed at start and places the
 * planet at the current angle. It then advances the angle by a step that shrinks with distance to
 * the focus body.
 */
using UnityEngine;

public class PlanetController : MonoBehaviour {
	public const float radian = 57.295776f;

	public GameObject focus_planet;
	public Vector2 focus;
	public float x_radius;
	public float y_radius;
	public float alfa;
	private Rigidbody2D planet_physics;
	private Rigidbody2D focus_planet_physics;
	private float angle;
	private Vector2 focus_planet_position;
	private Vector2 delta_pos;

	public float G = 1f;

	// Use this for initialization
	void Start () {
		planet_physics = gameObject.GetComponent<Rigidbody2D> ();
		focus_planet_physics = focus_planet.GetComponent<Rigidbody2D> ();
		// This offset from the focus body to the center is taken in the alfa-rotated frame, so the
		// center keeps its place relative to that body.
		delta_pos = orbit_turn (focus.x - focus_planet_physics.position.x, focus.y - focus_planet_physics.position.y, alfa);
		// Atan spans only -90 to 90 degrees, so 180 is added when the planet is left of the
		// center; relative (-1, -1) gives 45 + 180 = 225.
		angle = Mathf.Atan ((planet_physics.position.y - focus.y) / (planet_physics.position.x - focus.x)) * radian;
		if (planet_physics.position.x - focus.x < 0) {
			angle = 180 + angle;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Both pause scales freeze the orbit, since it runs only at exactly 1.
		if (Time.timeScale == 1f) {
			focus_planet_position = orbit_turn (focus_planet_physics.position.x, focus_planet_physics.position.y, alfa);
			focus = new Vector2 (focus_planet_position.x + delta_pos.x, focus_planet_position.y + delta_pos.y);
			CircleMotion ();
			angle += omega () * znak (alfa);
		}
	}

	void CircleMotion() {
		Vector2 target_pos;
		float a = angle / radian;
		// Rotating by 360 - alfa undoes the alfa rotation applied to the focus.
		target_pos = orbit_turn (focus.x + x_radius * Mathf.Cos (a), focus.y + y_radius * Mathf.Sin (a), 360 - alfa);
		planet_physics.position = target_pos;
	}

	float omega() {
		float r_x = focus_planet_physics.position.x - planet_physics.position.x;
		float r_y = focus_planet_physics.position.y - planet_physics.position.y;
		float r = Mathf.Sqrt (r_x*r_x + r_y*r_y);
		// Degrees per frame: with G 1 and a distance of 4, the angle grows by 0.5.
		return Mathf.Sqrt (G / r);
	}

	private Vector2 orbit_turn(float xx, float yy, float angl) {
		float ang = angl / radian;
		// Rotates the point clockwise by angl degrees.
		return new Vector2(xx*Mathf.Cos(ang)+yy*Mathf.Sin(ang), yy*Mathf.Cos(ang)-xx*Mathf.Sin(ang));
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


}
