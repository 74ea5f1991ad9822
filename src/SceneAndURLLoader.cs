using UnityEngine;

/// <summary>
/// This component gets placed on the GameObject that also has the PauseTheGame component. 
/// It handles loading levels or opening URLs.
/// Loading levels is achieved by unpausing the game and loading a new level.
/// </summary>
public class SceneAndURLLoader : MonoBehaviour
{
	// A reference to the object this component controls.
	private PauseTheGame m_PauseMenu;


	/// <summary>
	/// GetComponentInChildren also searches this object itself, so the PauseTheGame may sit here or
	/// below it.
	/// </summary>
	private void Awake ()
	{
		m_PauseMenu = GetComponentInChildren<PauseTheGame> ();
	}


	// This function is used to load a level.
	public void SceneLoad (string sceneName)
	{
		// Unpauses first, so the new level does not start paused.
		m_PauseMenu.unpause_game ();
		Application.LoadLevel (sceneName);
	}
    public void LoadURL (string url)
    {
     
        Application.OpenURL(url);
    }

}
