/*
 * Finds the living enemy nearest to the player and marks it for a normal attack, which its enemies
 * component carries out on its next Update.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class attackenemies : MonoBehaviour {
    public event Action attackFromBu;
    GameObject enemies ;
    GameObject target;
    public GameObject player;
    GameObject[] enemies1;
    float distance;
    float distance1;
    public void attacking_enemy()
    {
        // Starting at 100 means only enemies closer than 100 units can be chosen. For example,
        // with foes at 3 and 5 units, the one at 3 becomes the target.
        distance = 100;
        distance1 = 100;
        target = null;
           if(GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)")!= null){
            enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
                    foreach (GameObject Temp in enemies1)
                    {
                        if(player != null && Temp.GetComponent<enemies>().HP>0){
                            distance =  Vector3.Distance(player.GetComponent<Transform>().position, Temp.GetComponent<Transform>().position);
                            if(distance1 > distance){
                                distance1 = distance;
                                target = Temp;
                            }
                        }
                }
           }
        // target is cleared each call, so with no living candidate no foe is hit.
        if(target!=null){
            target.GetComponent<enemies>().normalattack = true;
        }

    }
}
