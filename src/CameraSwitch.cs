using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles through objects, keeping exactly one active and showing its name.
/// </summary>
public class CameraSwitch : MonoBehaviour
{
	// All the objects that need the treatment go in here
	public GameObject[] objects;
	public Text text;

	/// <summary>
	/// Index of the active object; it starts at 0, so the first object should be the one that is
	/// active at start.
	/// </summary>
	private int m_CurrentActiveObject;


	private void OnEnable ()
	{
		// Set the text of the text to reflect the first object
		text.text = objects [m_CurrentActiveObject].name;
	}


	public void NextCamera ()
	{
		// Wraps to the start; with 3 objects, index 2 goes to 0.
		int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
		for (int i = 0; i < objects.Length; i++) {
			objects [i].SetActive (i == nextactiveobject);
		}

		m_CurrentActiveObject = nextactiveobject;
		text.text = objects [m_CurrentActiveObject].name;
	}
}
