using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Restarts the current level when clicked.
/// </summary>
public class LevelReset : MonoBehaviour, IPointerClickHandler
{

	public void OnPointerClick (PointerEventData data)
	{
		// Re-loads the level when this is clicked, restarting the game.
		Application.LoadLevelAsync (Application.loadedLevelName);

	}


	void Update ()
	{
	}
}
