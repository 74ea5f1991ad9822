/*
 * Holds the launch state that LaunchDetector sets and FuelController reads.
 */
using UnityEngine;

public class StartVelocity : MonoBehaviour {

	public bool is_launched;
	public Vector2 start_speed;

}
