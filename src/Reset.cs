/*
 * Reloads the current scene and restores normal time scale.
 */
using UnityEngine;

public class Reset : MonoBehaviour {

	public void LevelReset() {
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1.0F;
	}
}
