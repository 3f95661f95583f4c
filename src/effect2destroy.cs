using UnityEngine;

/// <summary>
/// Only starts timing on powereffect3 clones, which are removed after 5 s.
/// </summary>
public class effect2destroy : MonoBehaviour
{
    public float timeToDestroy;
    bool start;
    void Start()
    {
        if(gameObject.name == "powereffect3(Clone)"){
          start = true;
        }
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
