/*
 * Handles in-game menu actions wired to UI buttons: restart, pause toggle, return to the map and
 * quit. Each action looks objects up by name and acts only when they are found. It passes requests
 * through fields on the LOADING component of "Loadingscene" and the managingUI component of
 * "Canvas_0". Every frame it also moves the pause and play objects to the right at the height of
 * HP.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour {
    public GameObject pause,play,HP;
    public bool pause_Bool;
    float X, Y;
    // Use this for initialization
    void Start () {
        PLAYANDPAUSEPOSITION();
        X = Screen.width;
        Y = Screen. height;
        if (X > Y)
        {
            Y = X;
        }
        else
        {

            Y = X;
        }
    }

    // Update is called once per frame
    void Update () {
        PLAYANDPAUSEPOSITION();
    }
    void PLAYANDPAUSEPOSITION()
    {
        // All three references must be assigned; otherwise nothing moves.
        if (pause != null && HP != null && play != null)
        {
            // x is the screen width plus 500, e.g. 2420 on a 1920-wide screen; y copies HP's
            // anchored y.
            pause.GetComponent<RectTransform>().anchoredPosition 
                = new Vector2(Screen.width + 500, HP.GetComponent<RectTransform>().anchoredPosition.y);
            play.GetComponent<RectTransform>().anchoredPosition 
                = new Vector2(Screen.width + 500, HP.GetComponent<RectTransform>().anchoredPosition.y);
        }
    }
    /// <summary>
    /// Sets callFromMap on the loader and hides Canvas_0 and PAUSEGAME; any scene change is left to
    /// the LOADING component.
    /// </summary>
    public void restart()
    {
        if (GameObject.Find("Loadingscene"))
        {
            GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
        }
        // Each object is hidden if it is found; Find does not see inactive objects.
        if (GameObject.Find("Canvas_0"))
        {
            GameObject.Find("Canvas_0").SetActive(false);
        }
        if (GameObject.Find("PAUSEGAME"))
        {
            GameObject.Find("PAUSEGAME").SetActive(false);
        }
    }
    public void PauseGame()
    {
        // The pause state is switched before the sound plays, whether or not "PAUSE" exists.
        SCreenPause();
        if (GameObject.Find("PAUSE"))
        {
            if (GameObject.Find("option_G"))
            {
                GameObject.Find("PAUSE").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
            }
            GameObject.Find("PAUSE").GetComponent<AudioSource>().Play();
        }
    }
    void SCreenPause()
    {
        // pause_Bool alternates the value sent: the first call sends 1, the next 2, then 1 again;
        // if Canvas_0 is missing, nothing is sent but the flag still flips.
        if (!pause_Bool)
        {
            if (GameObject.Find("Canvas_0"))
            {
                GameObject.Find("Canvas_0").GetComponent<managingUI>().pause_ = 1;
            }
        }
        else
        {
            if (GameObject.Find("Canvas_0"))
            {
                GameObject.Find("Canvas_0").GetComponent<managingUI>().pause_ = 2;
            }
        }
        pause_Bool = !pause_Bool;
    }
    /// <summary>
    /// Asks the loader for scene "MAP" at LV 1 with restart_B and callFromMap set, then hides the
    /// same two objects as restart.
    /// </summary>
    public void BacktoMap()
    {
        if (GameObject.Find("Loadingscene"))
        {
            GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
            GameObject.Find("Loadingscene").GetComponent<LOADING>().restart_B = true;
            GameObject.Find("Loadingscene").GetComponent<LOADING>().sceneName = "MAP";
            GameObject.Find("Loadingscene").GetComponent<LOADING>().LV = 1;
        }
        if (GameObject.Find("Loadingscene"))
        {
            GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
        }
        if (GameObject.Find("Canvas_0"))
        {
            GameObject.Find("Canvas_0").SetActive(false);
        }
        if (GameObject.Find("PAUSEGAME"))
        {
            GameObject.Find("PAUSEGAME").SetActive(false);
        }
    }
    public void Quitgame()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }
}
