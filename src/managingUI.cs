/*
 * Lays out a mobile battle HUD each frame in sizes derived from the screen height, and drives the
 * pause, game-over and win overlays with DOTween moves. Update always runs positionandsize first,
 * then acts on pause_: 1 keeps the game paused, 2 unpauses once and returns to 0, and any other
 * value records the skill cooldowns and the effect6 timer. While paused, pause_fuc writes those
 * recorded values back each frame, so they stay where the pause began. The gameover_ and Win flags
 * each trigger a single overlay layout that clears its own flag. Option and OPtion_Select decide
 * whether the quit button or the option_G panel sits in the quit slot.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class managingUI : MonoBehaviour {
    /// <summary>
    /// Scene references set in the Inspector; positionandsize and the overlay code only touch the
    /// HUD ones after a null check, but the overlay buttons are used unchecked once their block
    /// runs.
    /// </summary>
    public GameObject L_BU;
    public GameObject R_BU;
    public GameObject Heal_BAR;
    public GameObject POW1_bu;
    public GameObject POW2_bu;
    public GameObject POW3_bu;
    public GameObject POW4_bu;
    public GameObject gameover;
    public GameObject RESTAR;
    public GameObject normal_ATTACK;
    public GameObject pause;
    public GameObject play;
    public GameObject GAmeOver_IM;
    public GameObject BacktoTheMAp;
    public GameObject option;
    public GameObject quit;
    public GameObject amount;
    public GameObject WinGAME;
    /// <summary>
    /// One-shot trigger: Update lays out the game-over overlay on the first frame both overlay
    /// objects are found, then sets it back to false.
    /// </summary>
    public bool gameover_;
    public bool winscene;
    private GameObject enemies;
    private GameObject[] enemies1;
    private GameObject[] supporter_;
    private GameObject[] powereffect4_;
    /// <summary>
    /// Skill cooldowns captured in every frame of play and written back by pause_fuc. Nothing else
    /// in this class changes them.
    /// </summary>
    private float delay_Sk1;
    private float delay_Sk2;
    private float delay_Sk3;
    private float delay_Sk4;

    /// <summary>
    /// Remaining time of the first object named powereffect6(Clone), recorded during play and
    /// written back while paused.
    /// </summary>
    private float powereffect6;
    /// <summary>
    /// Set by positionandsize to the walk value of the last monster found with the monster tag.
    /// </summary>
    private float enemies_frez;
    /// <summary>
    /// Pause state read by Update: 1 means paused every frame, 2 means unpause on the next frame
    /// (unpause_fuc then sets 0), and any other value means normal play.
    /// </summary>
    public int pause_;
    /// <summary>
    /// Base HUD size as a fraction of the screen height; Start overwrites any Inspector value with
    /// 0.15, so a 1080-pixel-high screen gives 162-pixel buttons.
    /// </summary>
    public float XYresolution;
    /// <summary>
    /// True while the option panel replaces the quit button; the pause and overlay layouts check it
    /// so they do not pull quit back into view.
    /// </summary>
    public bool OPtion_Select;
    /// <summary>
    /// One-shot trigger for the win overlay, cleared by Update after one layout, like gameover_.
    /// </summary>
    public bool Win;
    /// <summary>
    /// Sets the base size and, only when both named overlay objects exist, replaces the Inspector
    /// references with them; if either is missing, both Inspector values are kept.
    /// </summary>
    void Start()
    {
        XYresolution = 0.15f;
        if (GameObject.Find("GAMEOVER_IMAGE") && GameObject.Find("BG_Loading"))
        {
            GAmeOver_IM = GameObject.Find("GAMEOVER_IMAGE");
            gameover = GameObject.Find("BG_Loading");
        }

    }
    /// <summary>
    /// Runs the per-frame loop: forced orientation, HUD layout, the pause state machine, then the
    /// one-shot overlays.
    /// </summary>
    void Update()
    {
        // Requested again every frame, so any other orientation set elsewhere is overridden on the
        // next Update.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (amount != null)
        {
            // Centres the amount element horizontally at 90% of the height, sized 30% by 7% of the
            // screen; on 1920x1080 that is (960, 972) and 576x75.6.
            amount.GetComponent<RectTransform>().position = new Vector3(Screen.width * .5f, Screen.height * .9f, 0);
            amount.GetComponent<RectTransform>().sizeDelta = new Vector3(Screen.width * .3f, Screen.height * .07f, 0);
        }
        // Runs before the overlay handling on every frame, so HUD sizes follow any change in screen
        // size and the pause icon's blink is not overwritten.
        positionandsize();
        if (pause_ == 1)
        {
            pause_fuc();
            // Holds time_Clone on the gamemaneger object's enemies_clone at 1.0 for as long as
            // pause_ stays 1.
            if (GameObject.Find("gamemaneger"))
            {
                GameObject.Find("gamemaneger").GetComponent<enemies_clone>().time_Clone = 1.0f;
            }
        }
        else if (pause_ == 2)
        {
            // unpause_fuc sets pause_ back to 0, so this branch runs for one frame only.
            unpause_fuc();
        }
        else
        {
            // Saved every frame of play, so pause_fuc holds the value the pause began with.
            if (GameObject.Find("powereffect6(Clone)"))
            {
                powereffect6 = GameObject.Find("powereffect6(Clone)").GetComponent<effect6destroy>().timeToDestroy;
            }
            // Values are read here only while not paused, so the last read before pause_ becomes 1
            // is the one pause_fuc keeps restoring.
            if (GameObject.Find("Skillset") != null)
            {
                delay_Sk1 = GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk1;
                delay_Sk2 = GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk2;
                delay_Sk3 = GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk3;
                delay_Sk4 = GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk4;
            }
        }
        // If either overlay object is missing, gameover_ stays true and the layout is tried again
        // on the next frame.
        if (gameover_ && GameObject.Find("GAMEOVER_IMAGE") && GameObject.Find("BG_Loading"))
        {
            RESTAR.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.07f, Screen.height * 0.05f);
            // The last DOMove argument turns on DOTween snapping, so each tween moves to
            // whole-pixel positions over one second.
            RESTAR.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.7f, 0.0f), 1.0f, true);
            // Sends the pause button's first child five screen widths and heights away, out of
            // view.
            pause.GetComponent<Transform>().GetChild(0).GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * 5, Screen.height * 5, 0.0f), 1.0f, true);
            gameover.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
            GAmeOver_IM.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.12f, Screen.height * 0.1f);
            GAmeOver_IM.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.9f, 0.0f), 1.0f, true);
            BacktoTheMAp.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.2f, Screen.height * 0.07f);
            BacktoTheMAp.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.5f, 0.0f), 1.0f, true);
            option.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.09f, Screen.height * 0.07f);
            option.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .3f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            quit.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.09f, Screen.height * 0.07f);
            // With the option panel open, quit stays off screen where Option sent it.
            if (!OPtion_Select)
            {
                quit.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .7f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            }
            // Clears the trigger so the tweens started above run once instead of being restarted
            // every frame.
            gameover_ = !gameover_;
        }
        // Needs WinGAME assigned and BG_Loading present; otherwise Win stays true and is retried
        // each frame.
        if (Win && WinGAME != null && GameObject.Find("BG_Loading"))
        {
            RESTAR.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.07f, Screen.height * 0.05f);
            // Same layout as game over but set lower (RESTAR at 60%, map button at 40%, option and
            // quit at 20%) so the larger win image fits at 80% height.
            RESTAR.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.6f, 0.0f), 1.0f, true);
            pause.GetComponent<Transform>().GetChild(0).GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * 5, Screen.height * 5, 0.0f), 1.0f, true);
            gameover.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
            WinGAME.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.3f, Screen.height * 0.2f);
            WinGAME.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.8f, 0.0f), 1.0f, true);
            BacktoTheMAp.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.2f, Screen.height * 0.07f);
            BacktoTheMAp.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.4f, 0.0f), 1.0f, true);
            option.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.09f, Screen.height * 0.07f);
            option.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .3f, Screen.height * 0.2f, 0.0f), 1.0f, true);
            quit.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.09f, Screen.height * 0.07f);
            if (!OPtion_Select)
            {
                quit.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .7f, Screen.height * 0.2f, 0.0f), 1.0f, true);
            }
            // Clears the trigger after one layout, as for gameover_.
            Win = !Win;
        }
    }


    /// <summary>
    /// Shrinks the overlay buttons to zero size and slides the option panel off screen. It then
    /// sets helper Movement to 0, marks effect4 clones started, and sets Clone_MONster on enemies.
    /// OPtion_Select and pause_ are always reset afterwards, even when the overlay objects are
    /// missing.
    /// </summary>
    void unpause_fuc()
    {
        if (pause != null && GameObject.Find("BG_Loading"))
        {
            // Sizes become zero so the buttons vanish in place while their tweens return them to
            // the positions pause_fuc uses.
            RESTAR.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * .0f, Screen.height * .0f);
            RESTAR.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.7f, 0.0f), 1.0f, true);
            gameover.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * .0f, Screen.height * .0f);
            // Resets the pause icon to its landscape size and spot and fixes its alpha at 135/255,
            // ending the PingPong blink set by pause_fuc.
            pause.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution / 2, Screen.height * XYresolution / 2);
            pause.GetComponent<RectTransform>().anchoredPosition = new Vector2(pause.GetComponent<RectTransform>().sizeDelta.x, pause.GetComponent<RectTransform>().sizeDelta.x * -3);
            pause.GetComponent<Image>().color = new Color(pause.GetComponent<Image>().color.r, pause.GetComponent<Image>().color.g, pause.GetComponent<Image>().color.b, 135 / 255f);
            BacktoTheMAp.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * .0f, Screen.height * .0f);
            BacktoTheMAp.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.5f, 0.0f), 1.0f, true);
            option.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * .0f, Screen.height * .0f);
            option.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .3f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            quit.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * .0f, Screen.height * .0f);
            quit.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .7f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            if (GameObject.Find("option_G"))
            {
                // Moves the option panel to twice the screen height below the bottom, the same
                // hidden spot Option uses when closing it.
                GameObject.Find("option_G").GetComponent<Transform>().DOMove(new Vector3(Screen.width * .7f, Screen.height * -2, 0.0f), 1.0f, true);
            }
            // FindGameObjectsWithTag returns an array, so each loop below simply does nothing when
            // no object carries the tag; every tagged object must have the named component.
            if (GameObject.FindGameObjectsWithTag("suppoter") != null)
            {
                supporter_ = GameObject.FindGameObjectsWithTag("suppoter");
                foreach (GameObject supporter in supporter_)
                {
                    supporter.GetComponent<supporter_1>().Movement = 0;
                }
            }
            if (GameObject.FindGameObjectsWithTag("powereffect4(Clone)") != null)
            {
                powereffect4_ = GameObject.FindGameObjectsWithTag("powereffect4(Clone)");
                foreach (GameObject powereffect4 in powereffect4_)
                {
                    powereffect4.GetComponent<effect4destroy>().start = true;
                }
            }
            if (GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)") != null)
            {
                enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
                foreach (GameObject enemies2 in enemies1)
                {
                    enemies2.GetComponent<enemies>().Clone_MONster = true;
                }
            }
        }

        // Done outside the null check, so a missing pause object or BG_Loading still ends the
        // pause state after one frame.
        OPtion_Select = false;
        pause_ = 0;

    }
    /// <summary>
    /// Runs every frame while pause_ is 1. It first writes the recorded cooldowns and effect6 timer
    /// back, undoing any change made to them since the last frame. It then shows the overlay and
    /// blinks the pause icon. Finally it sets the monster, supporter and effect4 fields that
    /// unpause_fuc later sets the other way. Each call starts fresh one-second DOMove tweens on the
    /// overlay buttons.
    /// </summary>
    void pause_fuc()
    {
        // Only the first object with this exact name is restored; other clones of the same name
        // keep running.
        if (GameObject.Find("powereffect6(Clone)"))
        {
            GameObject.Find("powereffect6(Clone)").GetComponent<effect6destroy>().timeToDestroy = powereffect6;
        }
        if (GameObject.Find("Skillset") != null)
        {
            GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk1 = delay_Sk1;
            GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk2 = delay_Sk2;
            GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk3 = delay_Sk3;
            GameObject.Find("Skillset").GetComponent<Skill>().delay_Sk4 = delay_Sk4;
        }
        if (pause != null && GameObject.Find("BG_Loading"))
        {
            RESTAR.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.07f, Screen.height * 0.05f);
            RESTAR.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.7f, 0.0f), 1.0f, true);
            // The backdrop covers the whole screen while paused; unpause_fuc shrinks it to zero.
            gameover.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
            pause.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution / 2, Screen.height * XYresolution / 2);
            pause.GetComponent<RectTransform>().anchoredPosition = new Vector2(pause.GetComponent<RectTransform>().sizeDelta.x, pause.GetComponent<RectTransform>().sizeDelta.x * -3);
            // Mathf.PingPong(Time.time, 1) moves the alpha from 0 up to 1 and back every two
            // seconds; it overrides the fixed 135/255 alpha that positionandsize sets earlier in
            // the same frame.
            pause.GetComponent<Image>().color = new Color(pause.GetComponent<Image>().color.r, pause.GetComponent<Image>().color.g, pause.GetComponent<Image>().color.b, Mathf.PingPong(Time.time, 1.0f));
            BacktoTheMAp.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.2f, Screen.height * 0.07f);
            BacktoTheMAp.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .5f, Screen.height * 0.5f, 0.0f), 1.0f, true);
            option.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.09f, Screen.height * 0.07f);
            option.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .3f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            quit.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width * 0.09f, Screen.height * 0.07f);
            // Keeps the option panel in the quit slot if Option has opened it.
            if (!OPtion_Select)
            {
                quit.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .7f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            }

            if (GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)") != null)
            {
                enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
                foreach (GameObject enemies2 in enemies1)
                {
                    enemies2.GetComponent<enemies>().Clone_MONster = false;
                }
            }
            if (GameObject.FindGameObjectsWithTag("suppoter") != null)
            {
                supporter_ = GameObject.FindGameObjectsWithTag("suppoter");
                foreach (GameObject supporter in supporter_)
                {
                    // Supporters get Movement 20 while paused and 0 when unpause_fuc runs.
                    supporter.GetComponent<supporter_1>().Movement = 20;
                }
            }
            if (GameObject.FindGameObjectsWithTag("powereffect4(Clone)") != null)
            {
                powereffect4_ = GameObject.FindGameObjectsWithTag("powereffect4(Clone)");
                foreach (GameObject powereffect4 in powereffect4_)
                {
                    powereffect4.GetComponent<effect4destroy>().start = false;
                }
            }
        }
    }

    /// <summary>
    /// Sizes and places the HUD controls from Screen.height and XYresolution. It chooses a
    /// landscape layout when the width is greater than the height, and another layout when it is
    /// not. Each group is skipped unless all of its references are assigned. GetChild(1) and
    /// GetChild(2) must exist under the attack and power buttons.
    /// </summary>
    void positionandsize()
    {
        if (Screen.height < Screen.width)
        {
            if (L_BU != null)
            {
                // With a 1080-pixel height and XYresolution 0.15, both arrow buttons are 162
                // square at y 162; L_BU sits at x 81.
                L_BU.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                L_BU.GetComponent<RectTransform>().anchoredPosition = new Vector2((Screen.height * XYresolution) / 2, Screen.height * XYresolution);
            }
            if (R_BU != null)
            {
                R_BU.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                // 162 + 81 + 81 gives x 324, placing R_BU one button width to the right of L_BU's
                // centre plus a gap of one button.
                R_BU.GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.height * XYresolution + (Screen.height * XYresolution) / 2 + (Screen.height * XYresolution) / 2, Screen.height * XYresolution);
            }
            if (Heal_BAR != null && pause != null)
            {
                // The health bar is twice the base size (324 at a 1080 height) and anchored half
                // its width in from the corner, at (162, -162).
                Heal_BAR.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution * 2, Screen.height * XYresolution * 2);
                Heal_BAR.GetComponent<RectTransform>().anchoredPosition = new Vector2(Heal_BAR.GetComponent<RectTransform>().sizeDelta.x / 2, Heal_BAR.GetComponent<RectTransform>().sizeDelta.x / 2 * -1);
                // The pause icon is half the base size, at (81, -243) for a 1080 height, and its
                // alpha is reset to 135/255 each frame; pause_fuc then overrides the alpha while
                // paused.
                pause.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution / 2, Screen.height * XYresolution / 2);
                pause.GetComponent<RectTransform>().anchoredPosition = new Vector2(pause.GetComponent<RectTransform>().sizeDelta.x, pause.GetComponent<RectTransform>().sizeDelta.x * -3);
                pause.GetComponent<Image>().color = new Color(pause.GetComponent<Image>().color.r, pause.GetComponent<Image>().color.g, pause.GetComponent<Image>().color.b, 135 / 255f);
            }
            if (POW1_bu != null && POW2_bu != null && POW3_bu != null && POW4_bu != null && normal_ATTACK != null)
            {
                // The attack button is 20% of the height (216 at 1080), anchored at (-216, 108),
                // so its bottom edge meets the anchor line.
                normal_ATTACK.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.2f, Screen.height * 0.2f);
                normal_ATTACK.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                normal_ATTACK.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * 0.2f, (Screen.height * 0.2f) / 2);

                POW1_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW1_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW1_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                // Each power button is stacked on the one below it: POW1 at y 108 + 216 + 81 =
                // 405, then each next one 97.2 + 81 = 178.2 higher, giving 583.2, 761.4 and 939.6
                // at a 1080 height.
                POW1_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, normal_ATTACK.GetComponent<RectTransform>().anchoredPosition.y + Screen.height * 0.2f + (Screen.height * XYresolution) / 2);

                POW2_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW2_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW2_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);

                POW2_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, POW1_bu.GetComponent<RectTransform>().anchoredPosition.y + (Screen.height * 0.09f) + (Screen.height * XYresolution) / 2);
                POW3_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW3_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW3_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW3_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, POW2_bu.GetComponent<RectTransform>().anchoredPosition.y + (Screen.height * 0.09f) + (Screen.height * XYresolution) / 2);
                POW4_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW4_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW4_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW4_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, POW3_bu.GetComponent<RectTransform>().anchoredPosition.y + (Screen.height * 0.09f) + (Screen.height * XYresolution) / 2);
                // After this loop enemies_frez holds the walk value of the last monster in the
                // array; with none found, it keeps its earlier value.
                if (GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)") != null)
                {
                    enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
                    foreach (GameObject enemies2 in enemies1)
                    {
                        enemies_frez = enemies2.GetComponent<enemies>().walk;
                    }
                }
            }

        }
        else
        {
            if (L_BU != null)
            {
                // This layout uses a fixed 10% of the height for the arrows: at a 1920 height they
                // are 192 square, L_BU at (96, 192) and R_BU at x 384.
                L_BU.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.1f, Screen.height * 0.1f);
                L_BU.GetComponent<RectTransform>().anchoredPosition = new Vector2((Screen.height * 0.1f) / 2, Screen.height * .1f);
            }
            if (R_BU != null)
            {
                R_BU.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.1f, Screen.height * 0.1f);
                R_BU.GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.height * 0.1f + (Screen.height * .1f) / 2 + (Screen.height * 0.1f) / 2, Screen.height * 0.1f);
            }
            if (Heal_BAR != null && pause != null)
            {
                // Here the health bar is one base size (288 at 1920) at (288, -288), and the pause
                // icon sits under it at (288, -288) with size 144; its alpha is not reset in this
                // branch.
                Heal_BAR.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                Heal_BAR.GetComponent<RectTransform>().anchoredPosition = new Vector2(Heal_BAR.GetComponent<RectTransform>().sizeDelta.x, Heal_BAR.GetComponent<RectTransform>().sizeDelta.x * -1);
                pause.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution / 2, Screen.height * XYresolution / 2);
                pause.GetComponent<RectTransform>().anchoredPosition = new Vector2(Heal_BAR.GetComponent<RectTransform>().sizeDelta.x, pause.GetComponent<RectTransform>().sizeDelta.x * -2);
            }
            if (POW1_bu != null && POW2_bu != null && POW3_bu != null && POW4_bu != null && normal_ATTACK != null)
            {

                // The attack button is 15% of the height here, anchored at x -0.09 of the height;
                // the power stack above it uses the same spacing as the landscape layout.
                normal_ATTACK.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.15f, Screen.height * 0.15f);
                normal_ATTACK.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                normal_ATTACK.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, (Screen.height * .15f) / 2);

                POW1_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW1_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW1_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW1_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, normal_ATTACK.GetComponent<RectTransform>().anchoredPosition.y + Screen.height * 0.2f + (Screen.height * XYresolution) / 2);

                POW2_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW2_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW2_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW2_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, POW1_bu.GetComponent<RectTransform>().anchoredPosition.y + (Screen.height * 0.09f) + (Screen.height * XYresolution) / 2);

                POW3_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW3_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW3_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW3_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, POW2_bu.GetComponent<RectTransform>().anchoredPosition.y + (Screen.height * 0.09f) + (Screen.height * XYresolution) / 2);
                POW4_bu.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW4_bu.GetComponent<Transform>().GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * 0.08f, Screen.height * 0.08f);
                POW4_bu.GetComponent<Transform>().GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * XYresolution, Screen.height * XYresolution);
                POW4_bu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1 * Screen.height * .09f, POW3_bu.GetComponent<RectTransform>().anchoredPosition.y + (Screen.height * 0.09f) + (Screen.height * XYresolution) / 2);
            }
        }

    }

    /// <summary>
    /// Toggles between the quit button and the option_G panel in the same slot. When opening,
    /// quit's current position is read before it is moved off screen, and option_G is sized to 20%
    /// by 10% of the screen and moved to that spot. When closing, quit returns to (0.7, 0.3) of the
    /// screen and option_G drops to twice the screen height below. Nothing happens to option_G if
    /// no object has that name.
    /// </summary>
    public void Option()
    {
        OPtion_Select = !OPtion_Select;
        if (OPtion_Select)
        {
            // Read before the DOMove call, so temp is where quit stood when the panel opened, even
            // mid-tween.
            Vector3 temp = quit.GetComponent<Image>().rectTransform.position;
            quit.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .7f, Screen.height * -2, 0.0f), 1.0f, true);
            if (GameObject.Find("option_G"))
            {
                GameObject.Find("option_G").GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * .2f, Screen.height * .1f);
                GameObject.Find("option_G").GetComponent<Transform>().DOMove(temp, 1.0f, true);

            }
        }
        else
        {
            // Uses the pause layout's quit position; on the win overlay, where quit sits at 20%
            // height, closing the panel puts it at 30% instead.
            quit.GetComponent<Image>().rectTransform.DOMove(new Vector3(Screen.width * .7f, Screen.height * 0.3f, 0.0f), 1.0f, true);
            if (GameObject.Find("option_G"))
            {
                GameObject.Find("option_G").GetComponent<Transform>().DOMove(new Vector3(Screen.width * .7f, Screen.height * -2, 0.0f), 1.0f, true);

            }
        }
    }
}
