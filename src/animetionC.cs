/*
 * Drives the player's animation and sideways movement from a single Movement code, set by the
 * anime_Change methods or by other scripts. Update passes the code to the Animator's V_Main_C
 * integer. For left and right it shifts the player's local x by speed each frame, within the range
 * -2 to 10. Attack and fall are timed states that return to idle or to a held state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class animetionC : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Player;
    private Animator animator1 ;
    public float speed;
    public float attackspeed;
    public float falldown;
    public int Movement;
    void Start()
    {
        animator1 = Player.GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {   
        switch (Movement)
        {
            case 0:
                // Restarts the current Animator state from its beginning on every frame this code
                // is active.
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                break;
            case 4:
                animator1.SetInteger("V_Main_C",4);
                if(Player.GetComponent<Transform>().localPosition.x > -2){
                    // The step is per frame and not scaled by time, and z is forced to 0. The
                    // player can pass -2 by up to one step.
                    Player.GetComponent<Transform>().localPosition = new Vector3 (Player.GetComponent<Transform>().localPosition.x - 1*speed,Player.GetComponent<Transform>().localPosition.y,0);
                }
             break;
            case 6:
                if(Player.GetComponent<Transform>().localPosition.x < 10){
                    animator1.SetInteger("V_Main_C",6);
                    Player.GetComponent<Transform>().localPosition = new Vector3 (Player.GetComponent<Transform>().localPosition.x + 1*speed,Player.GetComponent<Transform>().localPosition.y,0);
                }
                break;
            case 8:
                    // Plays the attack for about 0.5 s, then resets the timer and returns to idle
                    // through anime_ChangeF.
                    if(attackspeed <= 0.5f){
                        animator1.SetInteger("V_Main_C",8);
                        attackspeed+=Time.deltaTime;
                    }else{
                        attackspeed=0;
                        anime_ChangeF();
                    }
                break;
            case 7:
                if(falldown <= 0.5f){
                    animator1.SetInteger("V_Main_C",7);
                    falldown+=Time.deltaTime;
                }else{
                    // After the 0.5 s fall, code 99 is set and Movement switches to 9, which keeps
                    // 99 set.
                    animator1.SetInteger("V_Main_C",99);
                    falldown=0;
                    Movement=9;
                }
                break;
            case 9:
                animator1.SetInteger("V_Main_C",99);
                break;
            default:
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                break;
        }

    }

    public void anime_ChangeF(){
        Movement=0;
    }
    public void anime_ChangeL(){
        Movement=4;
    }
    public void anime_ChangeR(){
        Movement=6;
    }

    public void anime_ChangeATTACK(){
        Movement=8;
    }
    }
