using UnityEngine;

public class TheSunGlow : MonoBehaviour {

	private Vector3 start_pos;

	// Use this for initialization
	void Start () {
		start_pos = gameObject.transform.position;
	}
		
		// Update is called once per frame
	void Update () {
		// Flickers only the depth, about the starting point, each frame.
		gameObject.transform.position = new Vector3 (start_pos.x, start_pos.y, Random.Range (start_pos.z - 0.5F, start_pos.z + 0.5F));
	}
}
