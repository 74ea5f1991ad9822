/*
 * Gives a spawned ship a random skin and scale and aims it at a random point on screen. It
 * destroys the ship once the ship is more than three units past any edge.
 */
using UnityEngine;

public class RandomSpaceship : MonoBehaviour {

	private Rigidbody2D spaceship;
	private Vector3 world_space;
	private Camera cam;
	private SpriteRenderer spaceships_skin;
	public Sprite[] skins = new Sprite[8];

	void Awake() {
		// The integer overload returns 0 to 7, so skins needs eight entries.
		int rndm_skin_num = Random.Range (0, 8);
		gameObject.GetComponent<SpriteRenderer> ().sprite = skins [rndm_skin_num];
		float scale =Random.Range (0.35F, 0.45F);
		gameObject.transform.localScale = new Vector3(scale,scale,0.07F);
	}

	// Use this for initialization
	void Start () {
		cam = Camera.main;
		world_space = cam.ScreenToWorldPoint (new Vector2 (0, 0));
		Vector2 rndm_vector = new Vector2 (Random.Range (world_space.x, world_space.x * -1), Random.Range (world_space.y, world_space.y * -1));
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (
			(rndm_vector.x - gameObject.transform.position.x) / 3, (rndm_vector.y - gameObject.transform.position.y) / 3);
	}
	
	// Update is called once per frame
	void Update () {
		AlreadyFlown ();
	}

	private void AlreadyFlown () {
		Vector2 pos = gameObject.transform.position;
		// The negated corner stands for the top-right edge, as in RandomLaunch.
		if (pos.x > world_space.x * -1 + 3 || pos.x < world_space.x - 3 || pos.y > world_space.y * -1 + 3 || pos.y < world_space.y - 3) {
			Destroy (gameObject);
		}
	}
}
