/*
 * Sets Time.timeScale to near zero for pause, 1 to resume, and 0 for a full stop.
 */
using UnityEngine;

public class PauseTheGame : MonoBehaviour {
	
	public void pause_game() {
		Time.timeScale = 0.00001F;
	}

	public void unpause_game() {
		Time.timeScale = 1f;
	}

	public void RealPause() {
		Time.timeScale = 0f;
	}
}
