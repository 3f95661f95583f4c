/*
 * Runs a level-select map screen. Each frame it forces landscape orientation, sizes and places the
 * map, a caption bar and five level buttons as fractions of the screen, and checks for a confirmed
 * choice. LV1 to LV5 record the chosen level, enlarge that button, shrink the others back and
 * place the bar's second child. A later _confirm lets the next Update pass that level to the
 * LOADING component on the object named Loadingscene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GamemanagerMAP : MonoBehaviour
{
    public GameObject BT1;
    public GameObject BT2;
    public GameObject BT3;
    public GameObject BT4;
    public GameObject BT5;
    public GameObject Map;
    public GameObject SUB;
    public GameObject city1,city2,city3,city4,city5;
    public Text textSub;
    /// <summary>
    /// Set by _confirm and cleared at the end of every LV_ call, so it lasts for at most one
    /// frame's check.
    /// </summary>
    bool confirm;
    /// <summary>
    /// Level picked by LV1 to LV5; it stays 0 until one of them runs, and LV_ drops a confirm while
    /// it is 0.
    /// </summary>
    int LV;
    // Start is called before the first frame update
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeRight;
        // Copies the text of SUB's first child into textSub once; later changes to that child are
        // not mirrored here.
        textSub.text = SUB.GetComponent<Transform>().GetChild(0).GetComponent<Text>().text;
    }

    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeRight;
        // Runs before the layout, so a confirm made since the last frame is handed off at the
        // start of this one.
        LV_();
        if (SUB != null)
        {
            // The caption bar spans the full width and 15% of the height, e.g. 1920x162 on a
            // 1920x1080 screen.
            SUB.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height * 0.15f);
            // Lifts the bar by half its rect height as read after the resize above, so a 162-tall
            // bar sits 81 units up from its anchor.
            SUB.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, SUB.GetComponent<Image>().rectTransform.rect.height / 2);
            SUB.GetComponent<Transform>().GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height * 0.15f);
        }

        if (Map != null)
        {
            Map.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
            Map.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 0);
        }

        if (BT1 != null)
        {//Set position
            // Sizes and positions are recomputed every frame from Screen, so they follow
            // resolution and orientation changes; on 1920x1080 BT1 is 192x75.6 at local (-672,
            // 216).
            BT1.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.1f, Screen.height * 0.07f);
            BT1.GetComponent<Image>().rectTransform.localPosition = new Vector2(Screen.width * -0.35f, Screen.height * 0.2f);
        }
        if (BT2 != null)
        {//Set position
            BT2.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.1f, Screen.height * 0.15f);
            // The two negative factors cancel, so BT2 sits right of centre at +27% of the width, x
            // = 518.4 on a 1920-wide screen.
            BT2.GetComponent<Image>().rectTransform.localPosition = new Vector2(-1 * Screen.width * -0.27f, Screen.height * 0.22f);

        }
        if (BT3 != null)
        {//Set position
            BT3.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.15f, Screen.height * 0.2f);
            // Same x as BT2, but below centre at -22% of the height.
            BT3.GetComponent<Image>().rectTransform.localPosition = new Vector2(-1 * Screen.width * -0.27f, -1 * Screen.height * 0.22f);

        }
        if (BT4 != null)
        {//Set position
            BT4.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.15f, Screen.height * 0.2f);
            BT4.GetComponent<Image>().rectTransform.localPosition = new Vector2(Screen.width * -0.32f, -1 * Screen.height * 0.18f);
        }
        if (BT5 != null)
        {
            BT5.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.15f, Screen.height * 0.2f);
            // BT5 sits on the vertical centre line, 1% of the height above centre.
            BT5.GetComponent<Image>().rectTransform.localPosition = new Vector2(0, Screen.height * 0.01f);

        }
    }

    /// <summary>
    /// Gives SUB's second child a box of 20% by 20% of the screen and puts it at world position
    /// (0.9 × width, 0.9 × height).
    /// </summary>
    void getBTCONfirm()
    {
        if (SUB.GetComponent<Transform>().GetChild(1))
        {
            SUB.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 0.2f, Screen.height * 0.2f);
            // A zero duration with snapping on moves it at once, rounded to whole units.
            SUB.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().DOMove(new Vector2(Screen.width * 0.9f, Screen.height * 0.9f), 0f, true);
        }
    }

    /// <summary>
    /// Records level 1 and tweens BT1 to 1.5x over one second. The other four return to 1x only
    /// when all four are assigned, so if any is missing none are reset.
    /// </summary>
    public void LV1()
    {
        LV = 1;
        if (BT1 != null)
        {
            BT1.GetComponent<Image>().transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 1f);
        }
        if (BT2 != null && BT3 != null && BT4 != null && BT5 != null)
        {
            BT2.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT3.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT4.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT5.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        }
        getBTCONfirm();
        

    }
    /// <summary>
    /// Same steps as LV1 for level 2, with BT2 enlarged.
    /// </summary>
    public void LV2()
    {
        LV = 2;
        if (BT2 != null)
        {
            BT2.GetComponent<Image>().transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 1f);
        }
        if (BT1 != null && BT3 != null && BT4 != null && BT5 != null)
        {
            BT1.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT3.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT4.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT5.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        }
        getBTCONfirm();
    }
    public void LV3()
    {
        LV = 3;
        if (BT3 != null)
        {
            BT3.GetComponent<Image>().transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 1f);
        }
        if (BT2!=null&& BT1!=null&&BT4!=null&&BT5!=null)
        {
            BT2.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT1.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT4.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT5.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        }
        getBTCONfirm();
    }
    public void LV4()
    {
        LV = 4;
        if (BT4 != null)
        {
            BT4.GetComponent<Image>().transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 1f);
        }
        if (BT2!=null&&BT3!=null&&BT1!=null&&BT5!=null)
        {
            BT2.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT3.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT1.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT5.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        }
        getBTCONfirm();
    }
    public void LV5()
    {
        LV = 5;
        if (BT5 != null)
        {
            BT5.GetComponent<Image>().transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 1f);
        }
        if (BT2!=null&&BT3!=null&&BT1!=null&&BT4!=null)
        {
            BT2.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT3.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT1.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            BT4.GetComponent<Image>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        }
        getBTCONfirm();
    }

    /// <summary>
    /// Only raises the flag; the level is read and handed off in the next Update.
    /// </summary>
    public void _confirm()
    {
        confirm = true;
        
    }

    /// <summary>
    /// The branches differ only in the level number they write. When a Loadingscene object exists,
    /// each branch sets callFromMap and restart_B, names MainScene as the target and passes LV. If
    /// the object is missing, the confirm is dropped.
    /// </summary>
    void LV_()
    {
        if (LV == 1&&confirm==true)
        {
            if (GameObject.Find("Loadingscene"))
            {
                GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().restart_B = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().sceneName = "MainScene";
                GameObject.Find("Loadingscene").GetComponent<LOADING>().LV = 1;
            }

        }
        else if (LV == 2 && confirm == true)
        {
            if (GameObject.Find("Loadingscene"))
            {
                GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().restart_B = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().sceneName = "MainScene";
                GameObject.Find("Loadingscene").GetComponent<LOADING>().LV = 2;
            }
        }
        else if (LV == 3 && confirm == true)
        {
            if (GameObject.Find("Loadingscene"))
            {
                GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().restart_B = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().sceneName = "MainScene";
                GameObject.Find("Loadingscene").GetComponent<LOADING>().LV = 3;
            }
        }
        else if (LV == 4 && confirm == true)
        {
            if (GameObject.Find("Loadingscene"))
            {
                GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().restart_B = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().sceneName = "MainScene";
                GameObject.Find("Loadingscene").GetComponent<LOADING>().LV = 4;
            }
        }
        else if (LV == 5 && confirm == true)
        {
            if (GameObject.Find("Loadingscene"))
            {
                GameObject.Find("Loadingscene").GetComponent<LOADING>().callFromMap = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().restart_B = true;
                GameObject.Find("Loadingscene").GetComponent<LOADING>().sceneName = "MainScene";
                GameObject.Find("Loadingscene").GetComponent<LOADING>().LV = 5;
            }
        }
        // Cleared unconditionally, so a confirm is acted on at most once and never carried to a
        // later frame.
        confirm = false;
    }
}
