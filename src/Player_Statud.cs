/*
 * Tracks the player's hit points and how the player reacts to hits. Other code sets attack, and
 * Update then runs GetAttack, which removes one HP unless the player is immortal. A landed hit
 * shakes the camera, plays a hit sound and starts a two-second blinking invulnerability window.
 * Update also applies a slider's value to the player's audio volume, shows the status sprite for
 * the current HP, and at zero HP raises the game-over flag and switches the animation state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Statud : MonoBehaviour
{
    public int HP = 6;
    public GameObject UIStatus;
    public GameObject camera_1;
    public GameObject UIgameover;
    Image IMCHANGE;
    /// <summary>
    /// Indexed directly by HP, so HP 0 to 6 each need a sprite; any other HP value leaves the
    /// current sprite in place.
    /// </summary>
    public Sprite[] IMAgetochange = new Sprite[7];
    public bool immortals;
    public bool attack;
    public bool Afterttack;
    public AudioClip deathSound;
    /// <summary>
    /// Seconds elapsed in the current invulnerability window; reset to 0 when the window ends.
    /// </summary>
    public float timer;
    Color playerColor;
    // Start is called before the first frame update
    void Start()
    {
        IMCHANGE = UIStatus.GetComponent<Image>();
        if (GameObject.Find("mainCha_Walk_0"))
        {
            // Original tint, kept so the blink and the immortal-hit path can restore it.
            playerColor = GameObject.Find("mainCha_Walk_0").GetComponent<SpriteRenderer>().color;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeRight;
        if (GameObject.Find("Slider (1)") && GameObject.Find("mainCha_Walk_0"))
        {
            if (GameObject.Find("option_G"))
            {
                GameObject.Find("mainCha_Walk_0").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value ;
            }
            
            GameObject.Find("mainCha_Walk_0").GetComponent<AudioSource>().volume = GameObject.Find("Slider (1)").GetComponent<Slider>().value ;
        }
        // Checked every frame, so the game-over flag and Movement 7 are reapplied for as long as
        // HP stays at or below zero.
        if (HP <= 0)
        {   
            if (UIgameover != null)
            {
                UIgameover.GetComponent<managingUI>().gameover_ = true;
                this.gameObject.GetComponent<enemies_clone>().enabled = false; 
            }
            if (gameObject.GetComponent<animetionC>())
            {
                gameObject.GetComponent<animetionC>().Movement = 7;
            }
        }
        if (attack==true)
        {
            GetAttack();
        }
        if(Afterttack==true)
        {
            if(timer < 2)
            {
                immortals = true;
                timer += Time.deltaTime;
                if (GameObject.Find("mainCha_Walk_0"))
                {
                    // Alpha ping-pongs between 0 and 1 on Time.time, fading one second each way
                    // while the window lasts.
                    GameObject.Find("mainCha_Walk_0").GetComponent<SpriteRenderer>().color
                    = new Color(playerColor.r, playerColor.g, playerColor.b, Mathf.PingPong(Time.time, 1f));
                }
                
                
            }
            else
            {
                if (GameObject.Find("mainCha_Walk_0"))
                {
                    GameObject.Find("mainCha_Walk_0").GetComponent<SpriteRenderer>().color
                    = playerColor;
                }
                
                timer = 0;
                // Invulnerability continues past the window while an object named
                // powereffect6(Clone) exists.
                if (GameObject.Find("powereffect6(Clone)") != true)
                {
                    immortals = false;
                }
                Afterttack = false;
            }
        }
        switch (HP)
        {
            case 0:
                IMCHANGE.sprite = IMAgetochange[0];
                break;
            case 1:
                IMCHANGE.sprite = IMAgetochange[1];
                break;
            case 2:
                IMCHANGE.sprite = IMAgetochange[2];
                break;
            case 3:
                IMCHANGE.sprite = IMAgetochange[3];
                break;
            case 4:
                IMCHANGE.sprite = IMAgetochange[4];
                break;
            case 5:
                IMCHANGE.sprite = IMAgetochange[5];
                break;
            case 6:
                IMCHANGE.sprite = IMAgetochange[6];
                break;
        }
    }

    /// <summary>
    /// A hit lands only when the player is not immortal and HP is above zero. At HP 0, attack stays
    /// set and this call repeats each frame with no effect. While the player is immortal, the hit
    /// is discarded and the tint restored.
    /// </summary>
    void GetAttack()
    {
        if (immortals == false)
        {
            if (HP > 0)
            {
                HP -= 1;
                attack = false;
                if (camera_1 != null)
                {
                    camera_1.GetComponent<cameracontrol>().shake = true;
                }
                if (GameObject.Find("mainCha_Walk_0"))
                {
                    if (GameObject.Find("option_G"))
                    {
                        GameObject.Find("mainCha_Walk_0").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
                    }
                    
                    GameObject.Find("mainCha_Walk_0").GetComponent<AudioSource>().clip = deathSound;
                    GameObject.Find("mainCha_Walk_0").GetComponent<AudioSource>().Play();
                }
                
                // Update turns this into the two-second window and sets immortals on its first
                // pass.
                Afterttack = true;
            }

        }
        else
        {
            attack = false;
            if (GameObject.Find("mainCha_Walk_0"))
            {
                GameObject.Find("mainCha_Walk_0").GetComponent<SpriteRenderer>().color = playerColor;
            }
            
        }
    }
}
