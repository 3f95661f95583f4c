/*
 * Drives a quit button kept at 20% of the screen height and sized like the other menu buttons. Its
 * horizontal spot depends on the public option flag: 20% across when set, centred when clear.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QUIT_button : MonoBehaviour {
    public bool option;
    float x = 0f,_X=0f;
    // Use this for initialization
    void Start () {
        GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
    }

    // Update is called once per frame
    void Update () {
        GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.2f, Screen.height * 0.1f);
        if (x != Screen.width)
        {
            gameObject.transform.DOMove(new Vector3(Screen.width * 0.5f, Screen.height * 0.2f, 0), 1.0f, true);
            x = Screen.width;
        }
        // This branch starts a move toward the option-dependent spot on every frame, so the resize
        // move above and the offscreen move from afterClick are each followed on the next frame by
        // a new tween toward this spot.
        if (option)
        {
            gameObject.transform.DOMove(new Vector3(Screen.width * 0.2f, Screen.height * 0.2f, 0), 1.0f, true);
        }
        else
        {
            gameObject.transform.DOMove(new Vector3(Screen.width * 0.5f, Screen.height * 0.2f, 0), 1.0f, true);
        }
        // The first child is held at half scale every frame; pointenter shrinks it to 0.2 over 0.2
        // s and pointexit restores it.
        gameObject.GetComponent<Transform>().GetChild(0).transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
    }
    public void afterClick()
    {
        gameObject.transform.DOMove(new Vector3(Screen.width * 3, Screen.height * 3, 0), 0.5f, true);
    }
    public void pointenter()
    {
        GetComponent<Image>().rectTransform.DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.5f);
        gameObject.GetComponent<Transform>().GetChild(0).transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f);
    }
    public void pointexit()
    {
        GetComponent<Image>().rectTransform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.5f);
        gameObject.GetComponent<Transform>().GetChild(0).transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
    }
}
