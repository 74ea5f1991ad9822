/*
 * Spins this object about Z while holding a fixed 310 degree tilt on X.
 */
using UnityEngine;

public class GiftRotation : MonoBehaviour {
	private float angle;

	void Update () {
		// Under the 0.00001 pause scale, the 100000 times larger rate keeps roughly 30 degrees per
		// real second.
		if (Time.timeScale == 0.00001F) {
			angle += Time.deltaTime * 3000000;
		} else {
			angle += Time.deltaTime * 30;
		}
		gameObject.transform.rotation = Quaternion.Euler (new Vector3 (310, 0, angle));
	}
}
