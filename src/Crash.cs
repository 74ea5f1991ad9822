using System.Collections;
using UnityEngine;


/// <summary>
/// Handles the ship hitting obstacles, the finish and route markers, and shows the matching menu.
/// </summary>
public class Crash : MonoBehaviour
{
    #region Public Fields
    public GameObject finish_menu;
    public GameObject crash_menu;
    public GameObject pause_menu;

    public GameObject blue_way_text;
    public GameObject purple_way_text;
    public GameObject red_way_text;
    public GameObject explosion;

    public AudioSource crash_sound;
    public AudioSource lost_signal;
    public AudioSource win_signal;
    #endregion



    #region Private Fields
    private bool blue_way_collised;
    private bool purple_way_collised;
    private bool red_way_collised;
    #endregion



    #region Unity Methods
    /// <summary>
    /// Sent when another object enters a trigger collider attached to this
    /// object (2D physics only).
    /// </summary>
    /// <param name="coll">The other Collider2D involved in this collision.</param>

    void OnTriggerEnter2D(Collider2D coll)
    {
        //checking what type onject is collised
        //If collised with something
        if (coll.tag == "Planet" || coll.tag == "Star" || coll.tag == "Border")
        {

            //If collised with border, than sound and explosion
            if (coll.tag == "Border")
            {
                lost_signal.Play();
                //create explosion
                Instantiate(explosion, new Vector3(0, 0, 0), Quaternion.identity);
            }
            else
            {
                //If collised with star, sound, explosion
                //create explosion
                crash_sound.Play();
                // A border crash puts the explosion at the origin; other crashes put it at the
                // ship.
                Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
            }
            //destroy ship through 2 sec
            Destroy(gameObject, 2);
            //ship doesn't move
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            //destroy ship fly controls
            Destroy(gameObject.GetComponent<SpaceshipController>());
            //destroy collider
            Destroy(gameObject.GetComponent<PolygonCollider2D>());
            //destroy sprite
            Destroy(gameObject.GetComponent<SpriteRenderer>());
            //check menu
            pause_menu.SetActive(false);
            // The sprite is removed at once but the object lives 2 s, long enough for the fade
            // coroutine of about 1.1 s.
            crash_menu.SetActive(true);
            //start animation
            StartCoroutine("DisplayMenu");
        }
        //if completed
        if (coll.tag == "Finish")
        {
            //sound
            win_signal.Play();
            //ship doesn't move
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            //destroy ship controls
            Destroy(gameObject.GetComponent<SpaceshipController>());
            //destroy collider
            Destroy(gameObject.GetComponent<PolygonCollider2D>());
            //rising next level
            if (PlayerPrefs.GetInt("TheLastLevel") < Application.loadedLevel + 1)
                PlayerPrefs.SetInt("TheLastLevel", Application.loadedLevel + 1);
            //finish menu
            pause_menu.SetActive(false);
            // Only ever raises TheLastLevel, so replaying an earlier level never locks later ones.
            finish_menu.SetActive(true);
            //start animation
            StartCoroutine("DisplayMenu");
            //IN CASE ZA COLLISED WITH RED, PURPLE OR BLUE
            if (red_way_collised)
            {

                //text that we collised with red waypoint
                purple_way_collised = false;
                // Red outranks purple and blue, and purple outranks blue. Clearing the lower flags
                // means only one marker is shown and saved per finish.
                blue_way_collised = false;
                red_way_text.SetActive(true);
                // Keys look like "RedWay5" for scene 5; CustomFinder counts these for levels 1 to
                // 30.
                string rw = "RedWay" + Application.loadedLevel.ToString();
                //SAVE
                PlayerPrefs.SetInt(rw, 1);
                

            }
            if (purple_way_collised)
            {
                //text that we collised with purple waypoint

                blue_way_collised = false;
                purple_way_text.SetActive(true);
                string pw = "PurpleWay" + Application.loadedLevel.ToString();
                //SAVE
                PlayerPrefs.SetInt(pw, 1);
             

            }
            if (blue_way_collised)
            {
                //text that we collised with blue waypoint
                blue_way_text.SetActive(true);
                string bw = "BlueWay" + Application.loadedLevel.ToString();
                //SAVE
                PlayerPrefs.SetInt(bw, 1);
               

            }

        }
        //COLLISING WITH WAYPOINTS
        if (coll.name == "BlueWay")
        {
            // Markers are matched by object name, not tag, and only count if passed before the
            // finish.
            blue_way_collised = true;
        }


        if (coll.name == "PurpleWay")
        {
            purple_way_collised = true;
        }

        if (coll.name == "RedWay")
        {
            red_way_collised = true;
        }



    }
  
    
    #endregion





    #region Custom Methods
    /// <summary>
    /// Displays the menu.
    /// </summary>
    /// <returns>fading effect</returns>
	IEnumerator DisplayMenu()
    {
        // Raises alpha in steps of 0.1 every 0.1 s, about 11 steps over about 1.1 s.
        int i = 0;
        while (i <= 10)
        {
            //fade in
            if (finish_menu.activeSelf)
            {
                CanvasGroup menu = finish_menu.GetComponent<CanvasGroup>();
                menu.alpha = i / 10f;
            }
            if (crash_menu.activeSelf)
            {
                CanvasGroup menu = crash_menu.GetComponent<CanvasGroup>();
                menu.alpha = i / 10f;
            }
            yield return new WaitForSeconds(0.1f);
            i++;
        }
        //quit
        yield break;
    }
        
    #endregion
}
