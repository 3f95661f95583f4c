/*
 * Runs four player skills, each with its own cooldown. A public powerN call starts that skill's
 * timer, fires the skill only when its ready flag is still set, then clears the flag. Update
 * advances each running timer and drains the matching POWERIMA image from full to empty; when the
 * timer expires it resets and sets the skill ready again. Skills 1 and 2 raise flags on every
 * enemy tagged monster_W2_0(Clone), which the enemies component acts on in its next Update. Skill
 * 3 spawns copies of a supporter beside the hero, and skill 4 makes the player immortal.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Skill : MonoBehaviour
{   
    public float delay_Sk1;
    public float delay_Sk2;
    public float delay_Sk3;
    public float delay_Sk4;
    /// <summary>
    /// Set while a skill's cooldown is running; Update only advances delay_SkN while its flag is
    /// true.
    /// </summary>
    bool POW1;
    bool POW2;
    bool POW3;
    bool POW4;
    public float delaylimited1;
    public float delaylimited2;
    public float delaylimited3;
    public float delaylimited4;
    /// <summary>
    /// Cooldown images for skills 1 to 4 at indexes 0 to 3, so at least four entries are needed.
    /// </summary>
    public Image[] POWERIMA;
    GameObject enemies ;
    GameObject[] enemies1;
    /// <summary>
    /// Ready flags: true lets the matching SkillpowN act. powerN clears it, and it is set again
    /// when the cooldown ends.
    /// </summary>
    bool Skilpower1 = true;
    bool Skilpower2 = true;
    bool Skilpower3 = true;
    bool Skilpower4 = true;
    public GameObject effect5;
    public int limitCsuportter;
    public event Action attackskill1;

    void Update()
    {
        if(POW1 == true){
            // Example: with delaylimited1 = 4 s, after 1 s delay_Sk1 is 1 and the fill is 1 - 0.25
            // = 0.75. The reset branch runs once delay_Sk1 is no longer below the limit.
            if(delay_Sk1 < delaylimited1){
                delay_Sk1 += Time.deltaTime;
                POWERIMA[0].fillAmount = 1-(delay_Sk1 / delaylimited1);
            }else{
                delay_Sk1 = 0;
                POW1 = false;
                Skilpower1 = true;
            }
        }

        if(POW2 == true){
            if(delay_Sk2 < delaylimited2){
                delay_Sk2 += Time.deltaTime;
                POWERIMA[1].fillAmount = 1-(delay_Sk2 / delaylimited2);
            }else{
                delay_Sk2 = 0;
                POW2 = false;
                Skilpower2 = true;
            }
        }

        if(POW3 == true){
            if(delay_Sk3 < delaylimited3){
                delay_Sk3 += Time.deltaTime;
                POWERIMA[2].fillAmount = 1-(delay_Sk3 / delaylimited3);
            }else{
                delay_Sk3 = 0;
                POW3 = false;
                Skilpower3 = true;
            }
        }

        if(POW4 == true){
            if(delay_Sk4 < delaylimited4){
                delay_Sk4 += Time.deltaTime;
                POWERIMA[3].fillAmount = 1-(delay_Sk4 / delaylimited4);
            }else{
                delay_Sk4 = 0;
                POW4 = false;
                Skilpower4 = true;
            }
        }
    }
    public void power4()
    {
        POW4 = true;
        Skillpow4();
        // The flag is cleared only after Skillpow4 has run, so the first press acts. Later presses
        // before the cooldown ends only keep the timer running, because Skillpow4 then sees the
        // flag false.
        Skilpower4 = false;
    }

    public void power3()
    {
        POW3 = true;
        Skillpow3();
        Skilpower3 = false;
    }

    public void power2()
    {
        POW2 = true;
        Skillpow2();
        Skilpower2 = false;
    }
    public void power1()
    {
        POW1 = true;
        Skillpow1();
        Skilpower1 = false;
    }
    void Skillpow1()
    {
        if(Skilpower1 == true){
            if(GameObject.Find("power_0")){
                if(GameObject.Find("option_G")){
                    // When option_G exists, the sound's volume follows its slider; otherwise the
                    // sound plays at its current volume.
                    GameObject.Find("power_0").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
                }
                GameObject.Find("power_0").GetComponent<AudioSource>().Play();
            }
                if(GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)")!= null){
                enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
                }
                // Each tagged enemy runs skill1 on its next Update, which sets its HP to 0 and
                // sends it into its death state.
                foreach (GameObject Temp in enemies1)
                {
                   Temp.GetComponent<enemies>().skillpow1 = true;
                }
        }
    }

    void Skillpow2()
    {
        if(Skilpower2 == true){
            if(GameObject.Find("power_1")){
                if(GameObject.Find("option_G")){
                    GameObject.Find("power_1").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
                }
                GameObject.Find("power_1").GetComponent<AudioSource>().Play();
            }
            if(GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)")!= null){
                enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
                }
                foreach (GameObject Temp in enemies1)
                {
                   // Each tagged enemy runs skill2 on its next Update, which puts it in its
                   // waiting state and spawns Powereffect4 on it.
                   Temp.GetComponent<enemies>().skillpow2 = true;
                }
        }
    }

    void Skillpow3()
    {
        if(Skilpower3 == true){
            if(GameObject.Find("power_2")){
                if(GameObject.Find("option_G")){
                    GameObject.Find("power_2").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
                }
                GameObject.Find("power_2").GetComponent<AudioSource>().Play();
            }
            if(GameObject.Find("supporters_Wake_0")){
                GameObject supporter1 = GameObject.Find("supporters_Wake_0");
                if(GameObject.Find("mainCha_Walk_0")){
                    GameObject hero = GameObject.Find("mainCha_Walk_0");
                    // The loop is inclusive, so limitCsuportter + 1 copies are made; for example,
                    // 2 gives three. All copies appear at the same spot, one unit past the hero in
                    // both x and z.
                    for( var i=0 ; i<=limitCsuportter ; i++)
                    {
                        GameObject supporter2;
                        supporter2 = Instantiate(supporter1,new Vector3(hero.transform.position.x+1, hero.transform.position.y, hero.transform.position.z+1), Quaternion.identity);
                        // Enables supporter_1 on each copy and tags the copy suppoter.
                        supporter2.GetComponent<supporter_1>().enabled = true;
                        supporter2.tag = "suppoter";
                    }
                }
            }
        }
    }

    void Skillpow4()
    {
        if(Skilpower4 == true){
            if(GameObject.Find("power_3")){
                if(GameObject.Find("option_G")){
                    GameObject.Find("power_3").GetComponent<AudioSource>().volume = GameObject.Find("option_G").GetComponent<Slider>().value;
                }
                GameObject.Find("power_3").GetComponent<AudioSource>().Play();
            }
            if(GameObject.Find("gamemaneger")&&GameObject.Find("mainCha_Walk_0")){
                // Immortality and the hero's effect stay on until effect6destroy clears both flags
                // when its 10 s timer ends.
                GameObject.Find("gamemaneger").GetComponent<Player_Statud>().immortals = true;
                if(GameObject.Find("mainCha_Walk_0").GetComponent<player>()){
                    GameObject.Find("mainCha_Walk_0").GetComponent<player>().showeffect = true;
                }
            }
        }
    }
}
