/*
 * Loads scenes and quits for UI callers. LoadScene and LoadNextLevel also set Time.timeScale back
 * to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeScene : MonoBehaviour
{
    #region Public Methods
    public void LoadScene(int t)
    {
        // Locked scenes are ignored: with TheLastLevel at 4, t = 5 does not load, but time still
        // resumes.
        if (PlayerPrefs.GetInt("TheLastLevel") >= t || t == 1 || t == 31)
        {
            Application.LoadLevel(t);
        }
        Time.timeScale = 1;
    }
    public void LoadSceneStringKey(string level_name)
    {
        Application.LoadLevel(level_name);
    }
    public void LeaveGame()
    {
        Application.Quit();
    }

    public void LoadNextLevel()
    {

        Application.LoadLevel(Application.loadedLevel + 1);
        Time.timeScale = 1;

    }

    #endregion
}
