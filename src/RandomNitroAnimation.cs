/*
 * Jitters this object's depth every frame within a range picked by its name. NitroBig moves 0.1
 * either way, NitroSmal 0.15 either way, and NitroBright up to 0.5 below its start. Any other name
 * leaves it still.
 */
using UnityEngine;

public class RandomNitroAnimation : MonoBehaviour {

	private float start_z_pos;
	private Vector3 new_pos;

	// Use this for initialization
	void Start () {
		start_z_pos = gameObject.transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.name == "NitroBig") {
			new_pos = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, 
				Random.Range (start_z_pos - 0.1F, start_z_pos + 0.1F));
			gameObject.transform.position = new_pos;
		}

		// The name must match exactly, spelled NitroSmal.
		if (gameObject.name == "NitroSmal") {
			new_pos = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, 
				Random.Range (start_z_pos - 0.15F, start_z_pos + 0.15F));
			gameObject.transform.position = new_pos;
		}
		if (gameObject.name == "NitroBright") {
			new_pos = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, 
				Random.Range (start_z_pos - 0.5F, start_z_pos));
			gameObject.transform.position = new_pos;
		}

	}
}
