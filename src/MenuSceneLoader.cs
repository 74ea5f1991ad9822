using UnityEngine;

/// <summary>
/// Creates the menu UI once, when this object wakes up.
/// </summary>
public class MenuSceneLoader : MonoBehaviour
{
	// The UI element to display when paused.
	public GameObject menuUI;

	// This is used to access the instance of the prefab which is instantiated when paused.
	private GameObject m_Go = null;


	private void Awake ()
	{
		// If we don't already have a reference to the instance...
		if (m_Go == null) {
			// ... instantiate it.
			m_Go = Instantiate (menuUI);
		}

	}

}
