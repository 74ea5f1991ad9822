using UnityEngine;

/// <summary>
/// Keeps one music player alive across scene loads.
/// </summary>
public class AudioStayAlive : MonoBehaviour {
    /// <summary>
    /// Static, so it keeps its value across scene loads; the first copy sets it and later copies
    /// destroy themselves.
    /// </summary>
    public static bool muze;
    void Start()
    {
        if (muze == false)
        {

            gameObject.GetComponent<AudioSource>().Play();
            muze = true;

        }
        else
        {

            Destroy(gameObject);

        }
    }
	void Awake () {
        // Awake runs before Start, so every copy is kept at first; duplicates are removed in
        // Start.
        DontDestroyOnLoad(this);
        
	}
	
	
}
