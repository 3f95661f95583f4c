/*
 * Drives a menu button that opens a credit view in a screen-space UI. The button sizes and places
 * itself from the screen size, forces landscape, and scales up on hover. While callcredit is
 * false, every frame collapses the first child of Cradit to zero size and alpha and shrinks three
 * objects found by name. afterClick sets the flag, spreads those objects across the screen,
 * stretches the child to full screen and starts an alpha fade that Update advances. afterBGClick
 * clears the flag, so hiding resumes on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CRADIT_button : MonoBehaviour {
    /// <summary>
    /// x holds the screen width seen at the last reposition; starting at 0 makes the first Update
    /// always start the move.
    /// </summary>
    float x = 0f,_X=0f;
    /// <summary>
    /// AL is the alpha written during the fade; it is reset only when the fade ends, so a click
    /// during a running fade continues from the current value.
    /// </summary>
    float AL;
    bool fadeIN;
    bool callcredit=false;
    public GameObject Cradit;

    // Use this for initialization
    void Start () {
        // This half-screen size lasts only until the first Update replaces it with 20% by 10% of
        // the screen.
        GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
    }

    // Update is called once per frame
    void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.2f, Screen.height * 0.1f);
        // The move starts only when the width changes, so one tween runs per resize; with snapping
        // on, values go to integers, e.g. a target of (192, 54) on a 1920×1080 screen.
        if (x != Screen.width)
        {
            gameObject.transform.DOMove(new Vector3(Screen.width*0.1f, Screen.height*0.05f, 0), 1.0f, true);
            x = Screen.width;
        }
        // While the flag is clear this runs every frame, so the child stays at zero size and alpha
        // and the shrink tweens are started again each frame.
        if (!callcredit)
        {
            Cradit.GetComponent<Transform>().GetChild(0).GetComponent<RectTransform>().sizeDelta
                = new Vector2(0f, 0f);
            Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color = 
                new Color(Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color.r,
                Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color.g,
                Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color.b,
                0f);
            if (GameObject.Find("Q"))
            {
                GameObject.Find("Q").GetComponent<RectTransform>().DOScale(new Vector3(0f, 0f, 0f),0.5f);
            }
            if (GameObject.Find("Lena Park"))
            {
                GameObject.Find("Lena Park").GetComponent<RectTransform>().DOScale(new Vector3(0f, 0f, 0f), 0.5f);
            }
            if (GameObject.Find("Tom Varga"))
            {
                GameObject.Find("Tom Varga").GetComponent<RectTransform>().DOScale(new Vector3(0f, 0f, 0f), 0.5f);
            }
        }
        // This block and the hiding block both write the child's alpha; when both run in one
        // frame, the fade's AL is the value left.
        if (fadeIN)
        {
            if ( AL < 135f)
            {
                // AL grows by elapsed seconds, so this branch keeps running until 135 seconds of
                // frames have accumulated.
                AL = AL + Time.deltaTime;
                Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color =
                new Color(Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color.r,
                Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color.g,
                Cradit.GetComponent<Transform>().GetChild(0).GetComponent<Image>().color.b,
                AL);
            }
            else
            {
                AL = 0;
                fadeIN = !fadeIN;
            }
        }
    }
    /// <summary>
    /// Each found object is stretched to twice its width and moved to a fixed screen fraction, e.g.
    /// on 1920×1080 to (576, 540), (1344, 324) and (960, 864) in order.
    /// </summary>
    public void afterClick()
    {
        callcredit = true;
        if (GameObject.Find("Q"))
        {
            GameObject.Find("Q").GetComponent<RectTransform>().DOScale(new Vector3(2.0f, 1.0f, 1.0f),1.0f);
            GameObject.Find("Q").GetComponent<Transform>().DOMove(new Vector3(Screen.width*0.3f, Screen.height*0.5f), 1.0f, true);
        }
        if (GameObject.Find("Lena Park"))
        {
            GameObject.Find("Lena Park").GetComponent<RectTransform>().DOScale(new Vector3(2.0f, 1.0f, 1.0f), 1.0f);
            GameObject.Find("Lena Park").GetComponent<Transform>().DOMove(new Vector3(Screen.width * 0.7f, Screen.height * 0.3f), 1.0f, true);
        }
        if (GameObject.Find("Tom Varga"))
        {
            GameObject.Find("Tom Varga").GetComponent<RectTransform>().DOScale(new Vector3(2.0f, 1.0f, 1.0f), 1.0f);
            GameObject.Find("Tom Varga").GetComponent<Transform>().DOMove(new Vector3(Screen.width * 0.5f, Screen.height * 0.8f), 1.0f, true);
        }
        fadeIN = true;
        Cradit.GetComponent<Transform>().GetChild(0).GetComponent<RectTransform>().sizeDelta 
            = new Vector2(Screen.width, Screen.height);
    }
    public void pointenter()
    {
        GetComponent<Image>().rectTransform.DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.5f);
    }
    public void pointexit()
    {
        GetComponent<Image>().rectTransform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.5f);
    }
    public void afterBGClick()
    {
        // Clearing the flag makes the next Update hide the child and the three objects again.
        callcredit = false;
    }
}
