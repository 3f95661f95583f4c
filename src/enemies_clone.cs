/*
 * Spawns enemies from a disabled template every 2 s until a set total is used up, and shows the
 * fraction still to spawn on a slider. Once none are left to spawn and no tagged enemy remains, it
 * sets Win on the game-over UI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class enemies_clone : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject enemies_1;
    public GameObject UIgameover;
    GameObject enemies ;
    GameObject[] enemies1;
    public Vector3 strating_point;
    GameObject target;
    public float time_Clone;
    GameObject enemies_2;
    public int amount_OF_Enemy ;
    public int _amount_OF_Enemy ;
    public float Value;
    public GameObject amount_slide;
    public int Limitclone;
    void Start()
    {
        // The template's enemies component is turned off so that only the enabled clones act.
        enemies_1.GetComponent<enemies>().enabled = false;
        _amount_OF_Enemy = amount_OF_Enemy;
    }

    // Update is called once per frame
    void Update()
    {
        Value = (float)amount_OF_Enemy/(float)_amount_OF_Enemy ;
        gamecheck();
        if(amount_slide != null)
        {
            amount_slide.GetComponent<Slider>().value = Value;
        }
        if(time_Clone < 2){
            time_Clone += Time.deltaTime;
        }else{
            time_Clone = 0;
            // The loop is inclusive, so each wave tries Limitclone + 1 spawns. With Limitclone 2
            // and only 2 left, just two appear, because Clone_enemy stops at 0.
            for(int i= 0;i <= Limitclone;i++){
                Clone_enemy();
            }
        }
    }
    void Clone_enemy()
    {
        if(amount_OF_Enemy > 0){
            // x is a whole number from 1 to 8, because integer Random.Range excludes 9.
            enemies_2 = Instantiate(enemies_1, new Vector3(Random.Range(1,9),strating_point.y,strating_point.z), Quaternion.identity);
            enemies_2.GetComponent<enemies>().enabled = true;
            enemies_2.tag = "monster_W2_0(Clone)";
            amount_OF_Enemy-=1;
        }
    }

    void gamecheck(){
       if(amount_OF_Enemy <= 0){
            if(GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)")!= null){
                enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
            }
            foreach (GameObject Temp in enemies1)
            {
                // target keeps the last enemy found. A destroyed enemy compares equal to null in
                // Unity, so Win is set once all enemies are gone.
                target = Temp;
            }
            if(target == null){
                UIgameover.GetComponent<managingUI>().Win = true;
            }
        }
    }
}
