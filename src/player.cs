/*
 * Spawns one instance of effect5 each time showeffect is set and keeps it on the player's position
 * afterwards.
 */
using UnityEngine;

public class player : MonoBehaviour {
    public GameObject effect5;
    GameObject effect;
    public bool showeffect, follow;
    // Update is called once per frame
    void Update () {
        if (showeffect && effect5 != null)
        {
            cloneffect();
            follow = true;
            // Clearing showeffect right after spawning limits each request to one instance.
            showeffect = false;
        }
        if (effect != null && follow)
        {
            effect.transform.position = this.transform.position;
        }
    }
    void cloneffect()
    {
        // The spawn point is one unit along x and z, but the follow block moves the instance onto
        // the player in the same Update; a new spawn replaces the reference and leaves the earlier
        // instance where it last was.
        effect = Instantiate(effect5, new Vector3(this.gameObject.transform.position.x + 1f, this.gameObject.transform.position.y, this.gameObject.transform.position.z+1f), Quaternion.identity);
    }
}
