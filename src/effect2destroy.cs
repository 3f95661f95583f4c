using UnityEngine;

/// <summary>
/// Removes powereffect3 clones after 5 s; other objects only loop the timer.
/// </summary>
public class effect2destroy : MonoBehaviour
{
    public float timeToDestroy;
    bool start;
    void Start()
    {
        start = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(start == true){
            if(timeToDestroy <5){
                timeToDestroy+=Time.deltaTime;
            }else{
                if(gameObject.name == "powereffect3(Clone)"){
                    Destroy(gameObject);
                }
                timeToDestroy = 0;
            }
        }

    }
}
