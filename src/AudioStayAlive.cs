/*
 * Keeps one music player across scene loads. Awake makes it persistent, and Start plays the first
 * copy and destroys later ones through the static flag.
 */
using UnityEngine;

public class AudioStayAlive : MonoBehaviour {
    public static bool music_started;
    void Start()
    {
        if (music_started == false)
        {

            gameObject.GetComponent<AudioSource>().Play();
            music_started = true;

        }
        else
        {

            Destroy(gameObject);

        }
    }
	void Awake () {
        DontDestroyOnLoad(this);
        
	}
	
	
}
