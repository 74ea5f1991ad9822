/*
 * Runs the spaceship picker. It counts the blue, purple and red way rewards saved for each level
 * and shows the browsed skin with a lock when the required counts are not met. It stores the pick
 * as ChoosenSpaceship only when the skin is unlocked. CurrentSpaceship holds the browsed index and
 * TextController reads it, so CurrentSkin saves it first. It also keeps a saved mute toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomFinder : MonoBehaviour {
    #region Public Fields
    public Sprite[] skins = new Sprite[9];
    public GameObject spaceship_skin;
    public GameObject lock_picture;
    public Text blue_text;
    public Text purple_text;
    public Text red_text;
    public Vector3[] necessity= new Vector3[9];
    public string[] ship_names = new string[0];
    public string[] rus_ship_names = new string[0];
    public Text ship_name;
    public GameObject mute;
    public GameObject unmute;
    private Vector3 num_of_gifts;
    #endregion


    /// <summary>
    /// Counts levels 1 to 30 whose way key is 1 (Crash writes these keys when a level is finished).
    /// If BlueWay3 and BlueWay7 are set, x is 2. Here x, y and z are blue, purple and red.
    /// </summary>
    private Vector3 NumOfGifts()
    {
        Vector3 gifts = new Vector3();
        string level;
        for (int i = 1; i <= 30; ++i)
        {
            level = i.ToString();
            if (PlayerPrefs.GetInt("BlueWay"+level) == 1)
                gifts.x++;
            if (PlayerPrefs.GetInt("PurpleWay"+ level) == 1)
                gifts.y++;
            if (PlayerPrefs.GetInt("RedWay"+ level) == 1)
                gifts.z++;
        }
        return gifts;
        
        
        
    }
    #region Unity Methods
    // Use this for initialization
    void Start () {
		// Browsing restarts from the last unlocked pick, because CurrentSkin also saves locked
		// skins into CurrentSpaceship.
		PlayerPrefs.SetInt("CurrentSpaceship", PlayerPrefs.GetInt("ChoosenSpaceship"));
        int skn = PlayerPrefs.GetInt("CurrentSpaceship");
        spaceship_skin.GetComponent<Image>().sprite = skins[skn];
        //change scale
        spaceship_skin.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // Must run before IsSkinAvailable and TextController, which both read num_of_gifts.
        num_of_gifts = NumOfGifts();
        //check if not open
        if (IsSkinAvailable(skn))
        {
            lock_picture.SetActive(false);
        }
        else
        {
            lock_picture.SetActive(true);
        }
        TextController();
        if (PlayerPrefs.GetInt("Muted") == 0)
        {
            unmute.SetActive(true);
        }
        else { mute.SetActive(true); }
        // Two toggles leave Muted at its saved value and set AudioListener.pause and the
        // mute/unmute icons to match it.
        MuteUnmute();
        MuteUnmute();
        

    }
    #endregion

    #region Custom Methods






    /// <summary>
    /// Steps i places through 15 skins and wraps into 0..14: 14 + 1 gives 0 and 0 - 1 gives 14.
    /// This holds for i from -15 to 15.
    /// </summary>
    public void CurrentSkin(int i)
    {
        //getting current spaceship
        int skn = PlayerPrefs.GetInt("CurrentSpaceship");
       
     
       
        skn = skn + i;
        //checking is it in limits
        if (skn > 14)
        {
            skn = skn - 15;
        }
        if (skn < 0)
        {
            skn = skn + 15;
        }
        //save
        PlayerPrefs.SetInt("CurrentSpaceship", skn);
        //change sprite
        spaceship_skin.GetComponent<Image>().sprite = skins[skn];
        //and scale
        spaceship_skin.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        //if skin is open
        if (IsSkinAvailable(skn))
        {
            // Only an unlocked skin becomes the one Customization uses in a level. A locked skin
            // is shown, but ChoosenSpaceship keeps the previous pick.
            PlayerPrefs.SetInt("ChoosenSpaceship", skn);
            lock_picture.SetActive(false);
        }
        else
        {
            lock_picture.SetActive(true);
        }
        TextController();

    }

    /// <summary>
    /// True only when each of the three counts meets its requirement, so a necessity of (0,0,0) is
    /// always available.
    /// </summary>
    bool IsSkinAvailable(int skn)
    {
        //checking is skin is available by comparing number of gifts and necessity
        if ((necessity[skn].x <= num_of_gifts.x)  && (necessity[skn].y <= num_of_gifts.y ) && (necessity[skn].z <= num_of_gifts.z) )
        {
            return true;
        }
        else { return false; }
    }
    void TextController()
    {
        int skn = PlayerPrefs.GetInt("CurrentSpaceship");
        // Shows have/need for each colour: 3 blue rewards against a need of 5 reads 3/5.
        blue_text.text =num_of_gifts.x.ToString()+ "/" + necessity[skn].x.ToString();
        purple_text.text =num_of_gifts.y.ToString()+ "/" + necessity[skn].y.ToString();
        red_text.text = num_of_gifts.z.ToString()+ "/" + necessity[skn].z.ToString();
        // When IsRussian is 1, the name comes from rus_ship_names at the same index.
        if (PlayerPrefs.GetInt("IsRussian") == 1)
        {
            ship_name.text = rus_ship_names[skn];
        }
        else
        {
            ship_name.text = ship_names[skn];
        }
    }
    /// <summary>
    /// Flips the saved Muted flag (0 means sound on) and pauses or resumes all audio through
    /// AudioListener.pause.
    /// </summary>
    public void MuteUnmute()
    {if (PlayerPrefs.GetInt("Muted") == 0)
        {
            mute.SetActive(true);
            unmute.SetActive(false);
            PlayerPrefs.SetInt("Muted", 1);
            AudioListener.pause = true;
        }
    else {
            mute.SetActive(false);
            unmute.SetActive(true);
            PlayerPrefs.SetInt("Muted", 0);
            AudioListener.pause = false;
        }
    }
    #endregion




}
