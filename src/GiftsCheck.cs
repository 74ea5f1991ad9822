/*
 * Shows each colored gift once its saved PlayerPrefs flag for this level number equals 1, checking
 * again every physics step.
 */
using UnityEngine;

public class GiftsCheck : MonoBehaviour {

	public GameObject blue_gift;
	public GameObject purple_gift;
	public GameObject red_gift;

	public string num_of_button = "0";

	// Use this for initialization
	void Start () {
		// "0" is replaced by the current scene index, so the key suffix follows the loaded level;
		// any other inspector value is kept.
		if (num_of_button == "0") {
			num_of_button = (int.Parse (num_of_button) + Application.loadedLevel).ToString ();
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (PlayerPrefs.GetInt ("BlueWay" + num_of_button) == 1) {
			blue_gift.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("PurpleWay" + num_of_button) == 1) {
			purple_gift.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("RedWay" + num_of_button) == 1) {
			red_gift.SetActive (true);
		}
	}
}
