using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fuel gauge that rescales the ship's launched speed while a zone is held: "Up" toward 1.5 times,
/// "Down" toward half. Up and down drain the same fill amount, and each side stops once the gauge
/// reads exactly zero.
/// </summary>
public class FuelController : MonoBehaviour {
	private bool up_pressed;
	private bool down_pressed;
	private Rigidbody2D spaceship_speed;
	private GameObject spaceship;
	private Vector2 current_speed;
	private float fa, r, start_speed_mod, new_mod;
	private bool empty_s_d;
	private bool empty_s_u;

	// Use this for initialization
	void Start () {
		spaceship = GameObject.FindGameObjectWithTag ("Player");
		spaceship_speed = spaceship.GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (up_pressed && !empty_s_u) { //Speed Up;
			gameObject.GetComponent<Image> ().fillAmount -= Time.deltaTime;
			fa = gameObject.GetComponent<Image> ().fillAmount;
			// Speed factor runs from 1 at a full gauge to 1.5 when empty. Example: fa 0.6 gives
			// r = 1.2.
			r = 1 + (1 - fa) * 0.5F;
			if (fa == 0) {
				empty_s_u = true;
			}
			current_speed = spaceship_speed.velocity;
			new_mod = start_speed_mod * r;
			// The velocity keeps its direction and gets magnitude start_speed_mod * factor; the
			// added 0.01 keeps a zero velocity from dividing by zero.
			r = new_mod / (Mathf.Sqrt (current_speed.x * current_speed.x + current_speed.y * current_speed.y) + 0.01F);
			spaceship_speed.velocity = new Vector2 (current_speed.x * r, current_speed.y * r);
		}
		if (down_pressed && !empty_s_d) { //Speed Down;
			gameObject.GetComponent<Image> ().fillAmount -= Time.deltaTime;
			fa = gameObject.GetComponent<Image> ().fillAmount;
			// Factor runs from 1 down to 0.5 as the gauge empties.
			r = 1 - (1 - fa) * 0.5F;
			if (fa == 0) {
				empty_s_d = true;
			}
			current_speed = spaceship_speed.velocity;
			new_mod = start_speed_mod * r;
			r = new_mod / (Mathf.Sqrt (current_speed.x * current_speed.x + current_speed.y * current_speed.y) + 0.01F);
			spaceship_speed.velocity = new Vector2 (current_speed.x * r, current_speed.y * r);
		}
	}

	/// <summary>
	/// Toggles rather than sets, so each call flips the state. Calls before launch are ignored. Any
	/// zone other than "Up" counts as down.
	/// </summary>
	public void ChangePressedStatus(string zone) {
		if (spaceship != null && spaceship.GetComponent<StartVelocity> ().is_launched) {
			if (zone == "Up") {
				if (!up_pressed) {
					up_pressed = true;
				} else {
					up_pressed = false;
				}
			} else {
				if (!down_pressed) {
					down_pressed = true;
				} else {
					down_pressed = false;
				}
			}
		}
	}

	/// <summary>
	/// Must be called after launch, otherwise start_speed_mod stays zero and the fuel zones drive
	/// the speed to zero.
	/// </summary>
	public void GetStartVelocity() {
		if (spaceship.GetComponent<StartVelocity> ().is_launched) {
			Vector2 ssm = spaceship.GetComponent<StartVelocity> ().start_speed;
			start_speed_mod = Mathf.Sqrt (ssm.x * ssm.x + ssm.y * ssm.y);
		}
	}
}
