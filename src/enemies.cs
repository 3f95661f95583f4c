/*
 * Runs one enemy's behaviour as a state machine on AIACtion. Only objects not named monster_W2_0
 * act, so the template stays idle. Its clones wake, walk toward target, attack while within 1
 * unit, and die once HP reaches 0. Other scripts steer an enemy through the public flags
 * normalattack, skillpow1 and skillpow2, which Update acts on once and then clears. Each hit or
 * skill spawns an effect prefab and clears the Player_Statud attack flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class enemies : MonoBehaviour
{
    /// <summary>
    /// _HP holds the last seen HP so that a drop can be detected. The *_M_T values are time limits
    /// for the awake, attack, death and wait states.
    /// </summary>
    public float _HP, A_M_T, AT_M_T, D_M_T, W_M_T, AwakeM, moveSpeed;
     public int AIACtion, RandX, RandZ;
     public float attackM;
     public float DeathM;
     public float walk;
    private Animator animator1 ;
     public Transform target;
     public float HP=20f;
     public float speed = 0.09f;
     public GameObject player;
     public GameObject Powereffect1;
     public GameObject Powereffect2;
     public GameObject Powereffect3;
     public GameObject Powereffect4;
     public GameObject skillset;
     public GameObject Gamemaneger_1;
     public bool skillpow1;
     public bool skillpow2;
     public bool normalattack;
     public bool pause;
     public bool Clone_MONster;
     public int randomwalk;
     public float P_effect1_time;

    // Start is called before the first frame update
    void Start()
    {
        randomwalk = UnityEngine.Random.Range(0,10);
        // Only clones get an animator and the active flag. The template keeps Clone_MONster false
        // and does nothing in Update.
        if(this.gameObject.name != "monster_W2_0")
        {
            animator1 = this.gameObject.GetComponent<Animator>();
            AIACtion = 2;
            _HP = HP;
            Clone_MONster = true;
        }
        // Two of the ten values, 5 and 8, make a wandering enemy. Its waypoint has an x of 0 to 9
        // and a z of 1 to 3, because integer Random.Range excludes its upper bound.
        if(randomwalk == 5 || randomwalk == 8){
            RandX = UnityEngine.Random.Range(0,10);
            RandZ = UnityEngine.Random.Range(1,4);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Clone_MONster == true){
            if(normalattack == true){
                narmalattack_();
                normalattack = false;
            }
             // An HP lower than the last recorded value means a hit, so the enemy enters the short
             // stagger state 99. For example, a normal attack takes HP from 20 to 10, and this
             // branch then records 10.
             if(_HP > HP){
            AIACtion = 99;
            _HP=HP;
        }
        if(skillpow1 == true){
            skill1();
            skillpow1 =false;
        }
        if(skillpow2 == true){
            skill2();
            skillpow2 =false;
        }
        // This check runs after the flags, so skill1's HP = 0 sends the enemy to death in the same
        // frame and overrides any state set above.
        if(HP <=0){
            AIACtion = 6;
        }
        switch (AIACtion)
        {
            case 0:
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                break;
            case 2:
                if(AwakeM < A_M_T){
                     AwakeM+=Time.deltaTime;
                        animator1.SetInteger("monsterACTION",2);
                    }else{
                        AwakeM=0;
                        AIACtion = 8;
                    }
                break;
            case 4:
                animator1.SetInteger("monsterACTION",4);
                    // After the first wait, AT_M_T becomes 2 s, so each later check comes every 2
                    // s. If the target is 1 unit or more away, the enemy moves 0.1 along z and
                    // walks again; otherwise it keeps the player's attack flag on.
                    if(attackM > AT_M_T){
                        if(Gamemaneger_1 != null){
                            AT_M_T = 2f;
                            if(Vector3.Distance(transform.position, target.position) >= 1){
                                transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+0.1f);
                                attackM = 0;
                                AIACtion = 8;
                                Gamemaneger_1.GetComponent<Player_Statud>().attack = false;
                            }else{
                                Gamemaneger_1.GetComponent<Player_Statud>().attack = true;
                            }
                        }
                        attackM = 0;
                    }else{
                        attackM+=Time.deltaTime;
                    }
                    break;
            case 6:
                // After D_M_T seconds of the death animation, Powereffect2 spawns at the enemy's
                // position and the enemy is destroyed.
                if(DeathM < D_M_T){
                    DeathM+=Time.deltaTime;
                    animator1.SetInteger("monsterACTION",6);
                }else{
                    DeathM=0;
                    Instantiate(Powereffect2, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z), Quaternion.identity);
                    Destroy(this.gameObject); 
                }
                        break;

            case 8:
                animator1.SetInteger("monsterACTION",8);
                    walkingTOtarget();
                    if(Vector3.Distance(transform.position, target.position) < 1){
                        AIACtion = 4;
                    }
                break;
            case 1:
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                // The wait started by skill2 counts only while pause is false. When W_M_T passes,
                // the enemy walks again.
                if(pause!= true){
                    if(walk < W_M_T){
                    walk+=Time.deltaTime;
                    if(Gamemaneger_1 != null){
                        Gamemaneger_1.GetComponent<Player_Statud>().attack = false;
                    }
                }else{
                        walk=0;
                        AIACtion = 8;
                    }
                }
                    break;
            case 99:
                        animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                        // The stagger lasts 0.2 s and reuses the walk timer, then returns to
                        // walking.
                        if(walk < 0.2f){
                            walk+=Time.deltaTime;
                        }else{
                            walk=0;
                            AIACtion = 8;
                        }
                    break;
            default:
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                break;
        }
        }
    }

    /// <summary>
    /// Moves by Lerp toward a point each frame, covering Time.deltaTime * moveSpeed of the
    /// remaining gap; for example, moveSpeed 3 at 60 fps covers 5% per frame. A wanderer heads for
    /// its waypoint until its z falls below RandZ, then drops the wander and starts attacking.
    /// </summary>
    void walkingTOtarget(){
        if(randomwalk == 5 || randomwalk == 8){
            if(transform.position.z >= RandZ){
                transform.position = Vector3.Lerp(transform.position , new Vector3(RandX,1,RandZ-0.5f), Time.deltaTime * moveSpeed);
            }else{
                randomwalk = 1;
                AIACtion = 4;
            }
        }else{
            transform.position = Vector3.Lerp(transform.position , new Vector3(target.position.x,1,target.position.z+0.5f), Time.deltaTime * moveSpeed);
        }
    }

    public void narmalattack_(){
        if(player!= null){
            player.GetComponent<animetionC>().Movement = 8;
        }
        if(GameObject.Find("normal_attack")){
            if(GameObject.Find("option_G")){
                GameObject.Find("normal_attack").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
            }
            GameObject.Find("normal_attack").GetComponent<AudioSource>().Play();
        }
        // Each normal attack costs 10 HP, so an enemy with the default 20 HP dies on the second
        // hit.
        HP = HP-10;
        transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+0.2f);
        // Tilts to a random z angle within ±90 in 0.05 s, and Roback turns it back to 0 when the
        // tilt completes.
        transform.DORotate(new Vector3(0, 0, UnityEngine.Random.Range(-90, 90)), 0.05f).OnComplete(Roback);
        effectdelete();
    }

    void Roback(){
        transform.DORotate(new Vector3(0, 0, 0), 0.05f);
    }
    void skill1(){
        if(Gamemaneger_1 != null){
            Gamemaneger_1.GetComponent<Player_Statud>().attack = false;
        }
        if(player!= null){
            player.GetComponent<animetionC>().Movement = 8;
        }
        HP = 0; 
        if(this.gameObject.GetComponent<enemies>() != null){
            Instantiate(Powereffect3, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z), Quaternion.identity);
        }
    }

    void skill2(){
        if(Gamemaneger_1 != null){
            Gamemaneger_1.GetComponent<Player_Statud>().attack = false;
        }
        if(player!= null){
            player.GetComponent<animetionC>().Movement = 8;
        }
        // State 1 makes the enemy wait W_M_T seconds before it walks again.
        AIACtion = 1;
        if(this.gameObject.GetComponent<enemies>() != null){
            GameObject thispow = Instantiate(Powereffect4, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z), Quaternion.identity);
            thispow.tag = "powereffect4(Clone)";
        }
    }

     void effectdelete(){
        if(Gamemaneger_1 != null){
            Gamemaneger_1.GetComponent<Player_Statud>().attack = false;
        }
            Instantiate(Powereffect1, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z), Quaternion.identity);
        }
}
