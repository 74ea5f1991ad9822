/*
 * Offers a rewarded video that unlocks the purple and red ways for the current scene. Start hides
 * the offer and shows both ways when the scene is already unlocked or is 2 or 3, and only hides it
 * in scene 1. After a finished video, ShowAds saves the scene's key, so later loads of that scene
 * skip the offer.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour {

    private GameObject purple_way;
    private GameObject red_way;
    private void Start()
    {
        purple_way = GameObject.FindGameObjectWithTag("Way").GetComponent<WaysTarget>().purple;
        red_way = GameObject.FindGameObjectWithTag("Way").GetComponent<WaysTarget>().red;
        if (PlayerPrefs.GetInt(Application.loadedLevel.ToString()) == 1 || Application.loadedLevel == 2 || Application.loadedLevel == 3 )
        {
            gameObject.SetActive(false);
            purple_way.SetActive(true);
            red_way.SetActive(true);
        }
        if (Application.loadedLevel == 1)
        {
            gameObject.SetActive(false);
        }
    }

    public void ShowAds()
    {
        // If the rewardedVideo placement is not ready, the tap does nothing and nothing is queued.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result =>
            {
                // Only a video watched to the end unlocks; a skipped or failed one leaves all as it was.
                if (result != ShowResult.Finished) return;

                // Scene 7 stores "7" = 1, the same key that Start and AdsAgree read.
                PlayerPrefs.SetInt(Application.loadedLevel.ToString(), 1);
                purple_way.SetActive(true);
                red_way.SetActive(true);
                gameObject.SetActive(false);
            } });

          

        }
    }
}
