using UnityEngine;


/// <summary>
/// Keeps the finish zone on its target planet and fades the ship out after it arrives.
/// </summary>
public class CompletedZonePositionController : MonoBehaviour {

    #region Private Fields
    private Transform target_planet_transform;
    private bool finished = false;
    private Color ships_alpha;
    private float timer;
    #endregion

    #region Public Fields
    public GameObject target_planet;
    public GameObject ship;
    public GameObject nitro;

    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start () {
        target_planet_transform = target_planet.GetComponent<Transform>();
        ships_alpha = ship.GetComponent<SpriteRenderer>().color;

    }


    // Update is called once per frame
    void Update () {
        //finishing zone is moving
        gameObject.transform.position = target_planet_transform.position;
        //After player is completed
        if (finished == true)
        {
            // The timer is never reset, so the fade runs once.
            timer = timer + Time.deltaTime;
            //fade out
            if (timer > 1.5f)
            {
                finished = false;
            }
            // Alpha drops by 1 per second, so from 1 it reaches 0 after one second; the fade stops
            // after 1.5 s and the ship is destroyed at 2 s.
            ships_alpha.a = ships_alpha.a - Time.deltaTime;
            ship.GetComponent<SpriteRenderer>().color = ships_alpha;

        }

    }
    /// <summary>
    /// Sent when another object enters a trigger collider attached to this
    /// object (2D physics only).
    /// </summary>
    /// <param name="coll">The other Collider2D involved in this collision.</param>
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Freezes the ship and removes its controls and collider so it cannot steer or crash
        // during the fade.
        if (coll.tag == "Player")
        {
            //Off nitro
            nitro.SetActive(false);
            //player is completed through 2 seconds
            Destroy(ship, 2);
            //not move
            ship.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            //destroy ship controls for player can't choose
            Destroy(ship.GetComponent<SpaceshipController>());
            //destroy collider for player can't crash
            Destroy(ship.GetComponent<PolygonCollider2D>());
            //start animation
            finished = true;
        }
    }
    #endregion
}
