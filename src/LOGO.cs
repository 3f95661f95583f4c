/*
 * Keeps a logo image at the top centre of the screen at half the screen's width and a tenth of its
 * height, and cycles the image's colour. colourChange is a seven-step state machine on timecolour.
 * Each step raises or lowers one of R, G or B by SmorthPointColour per frame until a bound is
 * passed, then clamps that channel and moves to the next step.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LOGO : MonoBehaviour {
    float R, timecolour, B,G;
    public float SmorthPointColour;
    // Use this for initialization
    void Start () {
        GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width*0.5f, Screen.height*0.1f);
    }
	
	// Update is called once per frame
	void Update () {
        // Both branches apply the same size and the same top-centre target, e.g. (960, 972) on
        // 1920×1080; the move tween is restarted every frame.
        if (Screen.width > Screen.height)
        {
            GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.5f, Screen.height * 0.1f);
            GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * 0.5f, Screen.height * 0.9f,0f), 1f, true);
        }
        else
        {
            GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.5f, Screen.height * 0.1f);
            GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * 0.5f, Screen.height * 0.9f, 0f), 1f, true);
        }
        colourChange();
    }
    /// <summary>
    /// From all channels at 0, steps 0 to 3 each fail in one frame and set B = 1, R = 0.3 and G =
    /// 1. Blue then falls to 0.3, red rises past 1 and green falls to 0.3. Later passes run blue
    /// up, red down, green up in turn. The step is per frame, not per second, so with 0.01 a fall
    /// from 1 past 0.3 takes about 71 frames at any frame rate.
    /// </summary>
    void colourChange()
    {
        if (timecolour == 0)
        {
            if (R >= 0.3f && R <= 1f)
            {
                R = R + SmorthPointColour;
            }
            else
            {
                timecolour = 1;
            }
        }
        else if (timecolour == 1)
        {
            if (B >= 0.3f && R >= 1f && B <= 1f)
            {
                B = B + SmorthPointColour;
            }
            else
            {
                timecolour = 2;
                B = 1f;
            }
        }
        else if (timecolour == 2)
        {
            if (R >= 0.3f)
            {
                R = R - SmorthPointColour;
            }
            else
            {
                timecolour = 3;
                R = 0.3f;
            }
        }
        else if (timecolour == 3)
        {
            if (G >= 0.3f && B >= 1f && G <= 1f)
            {
                G = G + SmorthPointColour;
            }
            else 
            {
                timecolour = 4;
                G = 1f;
            }
        }
        else if (timecolour == 4)
        {
            if (B >= 0.3f)
            {
                B = B - SmorthPointColour;
            }
            else
            {
                timecolour = 5;
                B = 0.3f;
            }
        }
        else if (timecolour == 5)
        {
            if (R >= 0.3f && G >= 1f && R <= 1f)
            {
                R = R + SmorthPointColour;
            }
            else
            {
                timecolour = 6;
            }
        }
        else if (timecolour == 6)
        {
            if (G >= 0.3f)
            {
                G = G - SmorthPointColour;
            }
            else
            {
                timecolour = 0;
                G = 0.3f;
            }
        }
        // The colour goes to the Image and to the "_TintColor" of the material the Image returns.
        GetComponent<Image>().color = new Color(R, G, B);
        GetComponent<Image>().material.SetColor("_TintColor", GetComponent<Image>().color);
    }
}
