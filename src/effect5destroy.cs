/*
 * Removes an object named powereffect5(Clone) about 1.5 s after it starts, counting with
 * Time.deltaTime. Objects with any other name keep start false and stay.
 */
using UnityEngine;

public class effect5destroy : MonoBehaviour
{
    public float timeToDestroy;
    bool start;
    void Start()
    {
        if(gameObject.name == "powereffect5(Clone)"){
          start = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(start == true){
            if(timeToDestroy <1.5f){
                timeToDestroy+=Time.deltaTime;
            }else{
                if(gameObject.name == "powereffect5(Clone)"){
                    Destroy(gameObject);
                }
                timeToDestroy = 0;
            }
        }

    }
}
