using UnityEngine;

/// <summary>
/// Script is called by level, handling choosen spaceship
/// </summary>
public class Customization : MonoBehaviour
{
    #region Public Fields
    //create massives
    public Sprite[] skins = new Sprite[15];
    public GameObject[] nitros = new GameObject[15];
    #endregion

    #region Private Fields
    private int current_number;
    AudioListener listener;
    #endregion


    #region Unity Methods
    // Use this for initialization
    void Start () {
        //get current spaceship
        current_number = PlayerPrefs.GetInt("ChoosenSpaceship");

        //customization
        gameObject.GetComponent<SpriteRenderer>().sprite = skins[current_number];
        // Each skin has its own nitro object, at the same index as its sprite.
        nitros[current_number].SetActive(true);
        // Added after the sprite is set, so the collider takes the shape of the chosen ship.
        gameObject.AddComponent<PolygonCollider2D>();
        listener = Camera.main.GetComponent<AudioListener>();
        // Muted 0 means sound on; in levels muting disables the listener instead of pausing audio.
        if (PlayerPrefs.GetInt("Muted") == 0)
        {
            listener.enabled = true;
        }
        else { listener.enabled = false; }
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#endregion
}
