/*
 * Shows one text of each English and Russian pair by index and hides the other. At start it
 * applies the saved IsRussian flag; SwitchLanguage flips and saves it.
 */
using UnityEngine;

public class MultiLanguage : MonoBehaviour {

	public GameObject[] english_phrases;
	public GameObject[] russian_phrases;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("IsRussian") == 1) {
			SwitchLanguageStart ();
		}
	}

	/// <summary>
	/// Flips the saved flag, then shows English only when the flag was 1 before the call.
	/// </summary>
	public void SwitchLanguage () {
		bool act;
		if (PlayerPrefs.GetInt ("IsRussian") == 1) {
			PlayerPrefs.SetInt ("IsRussian", 0);
			act = true;
		} else {
			PlayerPrefs.SetInt ("IsRussian", 1);
			act = false;
		}

		// The loop runs over the English length, so russian_phrases needs at least that many
		// entries.
		for (int i = 0; i < english_phrases.Length; i++) {
			english_phrases[i].SetActive(act);
			russian_phrases[i].SetActive(!act);
		}
	}

	public void SwitchLanguageStart () {
		bool act;
		if (PlayerPrefs.GetInt ("IsRussian") == 1) {
			act = false;
		} else {
			act = true;
		}
		for (int i = 0; i < english_phrases.Length; i++) {
			english_phrases[i].SetActive(act);
			russian_phrases[i].SetActive(!act);
		}
	}
}
