using UnityEngine;

/// <summary>
/// Removes powereffect2 clones after 3 s; other objects carrying it just reset the timer every 3 s.
/// </summary>
public class effect1destroy : MonoBehaviour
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
