/*
 * Turns each Escape press into a single BackEvent call, and back_pressed stops a held key from
 * repeating it. In scene 0 it quits while mmp is active, and in scene 31 it loads scene 0 through
 * ChangeScene on mp. In other scenes the first press pauses by showing mp and fader, and a press
 * while paused loads scene 0.
 */
using UnityEngine;


public class BackButtonEvent : MonoBehaviour

{
    #region Public Fields
    public GameObject mmp;
    public GameObject cm;
    public GameObject fm;
    public GameObject mp;
    public GameObject pb;
    public GameObject fader;

    #endregion




    #region Private Fields
    private bool back_pressed;
    #endregion




    #region Unity Methods
    void Update()
    {
        //нажата кнопка
        if (!back_pressed && Input.GetKeyDown(KeyCode.Escape))

        {

            BackEvent();
            back_pressed = true;

        }
        //отжата кнопка
        if (Input.GetKeyUp(KeyCode.Escape))

        {
            back_pressed = false;

        }
    }
    #endregion




    #region Custom Methods

    private void BackEvent()
    {

        Debug.Log("sd");
        if (Application.loadedLevel == 0 && mmp != null && mmp.activeInHierarchy)

        {
            Application.Quit();

        }
        if (Application.loadedLevel == 31)

        {
            mp.GetComponent<ChangeScene>().LoadScene(0);

        }
        if (Application.loadedLevel != 31 && Application.loadedLevel != 0)
        {


            // Time.timeScale above 0.5 counts as running. ChangeScene.LoadScene sets it back to 1
            // after a pause.
            if (Time.timeScale > 0.5f)

            {


                mp.SetActive(true);
                // This value is below the 0.5 threshold, so the next press takes the else branch
                // and leaves to scene 0.
                Time.timeScale = 0.00001f;
                fader.SetActive(true);
            }
            else { mp.GetComponent<ChangeScene>().LoadScene(0); }

        }

    }

    #endregion



}
