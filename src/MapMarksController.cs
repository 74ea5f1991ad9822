/*
 * Every physics step, hides each colored map mark whose saved flag for this level equals 1. It
 * uses the same keys that GiftsCheck reads.
 */
using UnityEngine;

public class MapMarksController : MonoBehaviour {

	public GameObject blue_mark;
	public GameObject purple_mark;
	public GameObject red_mark;

	private string num_of_level = "0";

	// Use this for initialization
	void Start () {
		if (num_of_level == "0") {
			// The field is private and starts as "0", so this always sets it to the current scene
			// index.
			num_of_level = (int.Parse (num_of_level) + Application.loadedLevel).ToString ();
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (PlayerPrefs.GetInt ("BlueWay" + num_of_level) == 1) {
			blue_mark.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("PurpleWay" + num_of_level) == 1) {
			purple_mark.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("RedWay" + num_of_level) == 1) {
			red_mark.SetActive (false);
		}
	}
}
