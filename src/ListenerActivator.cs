/*
 * At start, enables the main camera's audio listener only when the saved Muted flag is 0.
 */
using UnityEngine;

public class ListenerActivator : MonoBehaviour {

	private AudioListener listener;

	// Use this for initialization
	void Start () {
		listener = Camera.main.GetComponent<AudioListener> ();
		if (PlayerPrefs.GetInt ("Muted") == 0) {
			listener.enabled = true;
		} else {
			listener.enabled = false;
		}
	}
}
