/*
 * Hides this object and shows the purple and red way objects held by the scene's WaysTarget when
 * the scene's index key in PlayerPrefs is 1 or the scene is 2 or 3. In scene 1 it only hides
 * itself.
 */
using UnityEngine;
public class AdsAgree : MonoBehaviour {

    private GameObject purple_way;
    private GameObject red_way;
	// Use this for initialization
	void Start () {
        if (Application.loadedLevel == 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            purple_way = GameObject.FindGameObjectWithTag("Way").GetComponent<WaysTarget>().purple;
            red_way = GameObject.FindGameObjectWithTag("Way").GetComponent<WaysTarget>().red;
        }
        // The key is the scene index as text, such as "5", which AdsController.ShowAds sets to 1.
        if (PlayerPrefs.GetInt(Application.loadedLevel.ToString()) == 1|| Application.loadedLevel == 2 || Application.loadedLevel == 3)
        {
            gameObject.SetActive(false);
            purple_way.SetActive(true);
            red_way.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {

       
    }
}
