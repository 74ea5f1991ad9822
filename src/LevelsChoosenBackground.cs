/*
 * Lets the player drag this object sideways. A press records the cursor and object positions. Each
 * physics step while held moves the object by the cursor's horizontal offset from the press.
 */
using UnityEngine;

public class LevelsChoosenBackground : MonoBehaviour {
	private Vector2 click_down_position;
	private Vector2 mouse_position;
	private Vector3 star_pos;
	private Vector2 world_space;
	private bool moving;
	private Camera cam;

	// Use this for initialization
	void Start () {
		cam = Camera.main;
		// This is the screen's bottom-left corner in world units, used as the upper x limit.
		world_space = cam.ScreenToWorldPoint (new Vector2 (0, 0));
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (moving) {
			mouse_position = cam.ScreenToWorldPoint (Input.mousePosition);
			// The move is applied only when the new x lies strictly between -45 and that limit;
			// otherwise the object stays put for that step.
			if (star_pos.x + mouse_position.x - click_down_position.x < world_space.x && star_pos.x + mouse_position.x - click_down_position.x > -45) {
				gameObject.transform.position = new Vector3 (star_pos.x + mouse_position.x - click_down_position.x, star_pos.y, star_pos.z);
			}
		}
	}

	void OnMouseDown () {
		click_down_position = cam.ScreenToWorldPoint (Input.mousePosition);
		moving = true;
		star_pos = gameObject.transform.position;
	}

	void OnMouseUp () {
		moving = false;
	}
}
