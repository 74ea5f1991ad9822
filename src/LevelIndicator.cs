/*
 * At start, writes the current scene index into this Text, in Russian when the saved IsRussian
 * flag is 1 and in English otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIndicator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("IsRussian") == 1) {
			gameObject.GetComponent<Text> ().text = "Уровень: " + Application.loadedLevel.ToString ();
		} else {
			gameObject.GetComponent<Text> ().text = "Level: " + Application.loadedLevel.ToString ();
		}
	}
}
