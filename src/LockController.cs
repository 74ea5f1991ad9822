/*
 * Every physics step, shows the unlock image and hides the lock once the saved TheLastLevel
 * reaches this button's number.
 */
using UnityEngine;

public class LockController : MonoBehaviour {
	public int num_of_button;
	public GameObject lock_image;
	public GameObject unlock_image;

	// Update is called once per frame
	void FixedUpdate () {
		if (PlayerPrefs.GetInt ("TheLastLevel") >= num_of_button) {
			lock_image.SetActive (false);
			unlock_image.SetActive (true);
		} else {
			lock_image.SetActive (true);
			unlock_image.SetActive (false);
		}
	}
}
