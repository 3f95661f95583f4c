using UnityEngine;

/// <summary>
/// Only starts timing on powereffect2 clones, which are removed after 3 s.
/// </summary>
public class effect1destroy : MonoBehaviour
{
    public float timeToDestroy;
    bool start;
    void Start()
    {
        if(gameObject.name == "powereffect2(Clone)"){
          start = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(start == true){
            if(timeToDestroy <3){
                timeToDestroy+=Time.deltaTime;
            }else{
                if(gameObject.name == "powereffect2(Clone)"){
                    Destroy(gameObject);
                }
                timeToDestroy = 0;
            }
        }

    }
}
