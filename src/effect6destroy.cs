/*
 * Times the player's immortality for 10 s on an object named powereffect6(Clone). While the timer
 * runs, it keeps the immortalsBar slider near the bottom centre and drains it. When time is up, it
 * slides the bar off screen, destroys itself and clears the immortals and showeffect flags that
 * Skill sets.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class effect6destroy : MonoBehaviour
{
    public float timeToDestroy;
    bool start;
    GameObject player;
    public GameObject immortalsBar;
    void Start()
    {
        if(gameObject.name == "powereffect6(Clone)"){
          start = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(start == true){
            if(timeToDestroy <10f){
                timeToDestroy+=Time.deltaTime;
                //UI
                if(immortalsBar!= null){
                    immortalsBar.GetComponent<RectTransform>().DOMove(new Vector3(Screen.width*0.5f,Screen.height*0.1f,0f),0.2f,true);
                    immortalsBar.GetComponent<RectTransform>().sizeDelta = new Vector3(Screen.width*0.3f, Screen.height*0.07f, 0f);
                    // Shows the time left: after 2.5 s the value is 1 - 0.25 = 0.75.
                    immortalsBar.GetComponent<Slider>().value = 1 - timeToDestroy / 10;
                }
            }else{
                if(immortalsBar!= null){
                    // Targets a point two screen heights below the bottom over 5 s, which moves
                    // the bar out of view.
                    immortalsBar.GetComponent<RectTransform>().DOMove(new Vector3(Screen.width*0.5f,Screen.height*-2,0f),5f,true);
                    immortalsBar.GetComponent<RectTransform>().sizeDelta = new Vector3(Screen.width*0.3f, Screen.height*0.07f, 0f);
                }
                if(gameObject.name == "powereffect6(Clone)"){
                    Destroy(gameObject);
                }
                timeToDestroy = 0;
                // Assigns the found object to player and tests it in one step. Destroy above is
                // deferred to the end of the frame, so these flags are still cleared.
                if(player = GameObject.Find("gamemaneger")){
                    player.GetComponent<Player_Statud>().immortals = false;
                    if(GameObject.Find("mainCha_Walk_0").GetComponent<player>()){
                        GameObject.Find("mainCha_Walk_0").GetComponent<player>().showeffect = false;
                    }
                }
            }
        }

    }
}
