/*
 * Spins the object about Y at 10 degrees per second of scaled time.
 */
using UnityEngine;

public class PlanetRotation : MonoBehaviour {
	private float angle_at_moment;

	void Update () {
		angle_at_moment += Time.deltaTime*10;
		gameObject.transform.rotation = Quaternion.Euler(new Vector3 (0, angle_at_moment, 0));
	}
}
