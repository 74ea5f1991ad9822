/*
 * Moves the object from z = 250 down past -40 and then destroys it. The x and y positions stay
 * where it spawned.
 */
using UnityEngine;


public class ExplosionController : MonoBehaviour {
    #region Private Fields
    private float time;
 
    private Vector3 new_flare_pos;
    #endregion
    #region Unity Methods
   
    void Start()
    {
        //start explosion
        new_flare_pos = gameObject.transform.position;
        new_flare_pos.z = 250f;
        gameObject.transform.position = new_flare_pos;
    }

    // Update is called once per frame
    void Update()
    {
        
            // Time keeps adding up, so each frame's step grows. At 60 fps the steps are about 1.7,
            // 3.3, 5.0, and the 290 units take roughly 19 frames.
            time = time + Time.deltaTime * 100;
         
      
            new_flare_pos.z = new_flare_pos.z - time;
           
       
            if (new_flare_pos.z < -40f)
                Destroy(gameObject);

            gameObject.transform.position = new_flare_pos;


        
    }
    #endregion
}
