/*
 * Removes an object named powereffect4(Clone) about 5.1 s after it starts. Objects with other
 * names never start timing unless start is set from outside.
 */
using UnityEngine;

public class effect4destroy : MonoBehaviour
{
    public float timeToDestroy;
    public bool start;
    void Start()
    {
        if(gameObject.name == "powereffect4(Clone)"){
          start = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(start == true){
            if(timeToDestroy <5.1f){
                timeToDestroy+=Time.deltaTime;
            }else{
                // The name is checked again here, so a differently named object with start set
                // only restarts its timer.
                if(gameObject.name == "powereffect4(Clone)"){
                    Destroy(gameObject);
                }
                timeToDestroy = 0;
            }
        }

    }
}
