/*
 * Erases every PlayerPrefs key as soon as its object starts.
 */
using UnityEngine;

public class ClearSaves : MonoBehaviour {
    void Start () {
        PlayerPrefs.DeleteAll();
	}
	
	
}
