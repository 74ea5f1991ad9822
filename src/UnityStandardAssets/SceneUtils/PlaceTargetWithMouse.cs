/*
 * On each left click, moves this object to the point the mouse ray hits, raised by surfaceOffset
 * along the surface normal. It then sends SetTarget with its transform to setTargetOn.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
	public class PlaceTargetWithMouse : MonoBehaviour
	{
		public GameObject setTargetOn;
		public float surfaceOffset = 1.5f;

		private void Update ()
		{
			// left mouse has been pressed this frame
			if ( !Input.GetMouseButtonDown(0) )
				return;

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if ( !Physics.Raycast (ray, out hit) )
				return;

			transform.position = hit.point + hit.normal * surfaceOffset;

			if (setTargetOn != null)
				setTargetOn.SendMessage ("SetTarget", transform);

		}
	}
}
