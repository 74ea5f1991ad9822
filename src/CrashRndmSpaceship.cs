using UnityEngine;

public class CrashRndmSpaceship : MonoBehaviour {

	public GameObject explosion;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Background ships are destroyed only on touching a star, leaving an explosion for 2 seconds.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.tag == "Star") {
			Destroy (Instantiate (explosion, gameObject.transform.position, Quaternion.identity), 2F);
			Destroy (gameObject);
		}
	}
}
