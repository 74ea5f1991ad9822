/*
 * Jitters a mark's depth within 0.03 of new_z every 0.05 seconds. After the player enters this
 * trigger, new_z also falls by one unit per second.
 */
using UnityEngine;

public class MapMarkDeath : MonoBehaviour {

	public GameObject mark;
	private bool death_is_here;
	private Vector3 pos;
	private float new_z;
	private float time;

	// Use this for initialization
	void Start () {
		pos = mark.transform.position;
		new_z = pos.z;
	}
	
	// Update is called once per frame
	void Update () {
		if (death_is_here) {
			new_z -= Time.deltaTime;
			mark.transform.position = new Vector3 (pos.x, pos.y, new_z);
		}
		time += Time.deltaTime;
		if (time > 0.05F) {
			time = 0;
			// pos keeps the starting x and y, so the mark only ever moves in depth.
			mark.transform.position = new Vector3 (pos.x, pos.y, 
				Random.Range (new_z - 0.03F, new_z + 0.03F));
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.tag == "Player") {
			death_is_here = true;
		}
	}
}
