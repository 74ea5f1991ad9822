/*
 * Flickers this object's depth every 0.05 seconds. Every 0.2 seconds it drops a track particle at
 * its position, tinted with the big nitro light's color read at start.
 */
using UnityEngine;

public class NitroAnimation : MonoBehaviour {
	public GameObject track_particle;
	public GameObject nitro_big;
	private Color target_particle_color;
	private float time_anim;
	private float time_track;

	private float start_z;

	private GameObject current_particle;

	// Use this for initialization
	void Start () {
		start_z = gameObject.transform.position.z;
		target_particle_color = nitro_big.GetComponent<Light> ().color;
	}
	
	// Update is called once per frame
	void Update () {
		time_anim += Time.deltaTime;
		if (time_anim > 0.05F) {
			time_anim = 0;
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y,
				Random.Range (start_z - 0.01F, start_z + 0.05F));
		}

		time_track += Time.deltaTime;
		if (time_track > 0.2F) {
			time_track = 0;
			current_particle = Instantiate (track_particle, gameObject.transform.position, Quaternion.identity);
			current_particle.GetComponent<Light> ().color = target_particle_color;
			// Each particle lasts one second, so about five exist at once.
			Destroy (current_particle, 1F);
		}
	}
}
