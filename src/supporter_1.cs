/*
 * Runs a helper character as a state machine on Movement: 2 waits out wake_up_limit seconds, 6
 * walks to target, 4 attacks for about a second before searching again, and 0 searches. Targets
 * are objects tagged "monster_W2_0(Clone)". Attacks take 10 HP through their enemies component,
 * and the Animator integer "stastusSup" selects the pose. The component disables itself unless the
 * object is named "supporters_Wake_0(Clone)".
 */
using UnityEngine;

public class supporter_1 : MonoBehaviour {
    public GameObject Player;
    Animator animator1;
    GameObject enemies;
    GameObject[] enemies1;
    public GameObject target;
    public float speed,attackspeed;
    public float wake_up_limit;
    float Counttime=0;
    public int Movement;
    // Use this for initialization
    void Start () {
        // Once disabled here, Update no longer runs, but the rest of Start still finishes.
        if (gameObject.name != "supporters_Wake_0(Clone)")
        {
            GetComponent<supporter_1>().enabled = false;
        }
        animator1 = GetComponent<Animator>();
        Movement = 2;
    }
	
	// Update is called once per frame
	void Update () {
        switch (Movement)
        {
            case 0:
                // Restarting the current animator state from time 0 each frame holds it on its
                // first frame while a target is sought.
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                finding();
                break;
            case 4:
                // Counttime goes just past 1 s, so attacking runs on every frame for about a
                // second; at 60 frames per second that can remove up to about 600 HP while in
                // range.
                if (Counttime <= 1.0f)
                {
                    attacking();
                    Counttime = Counttime + Time.deltaTime;
                }
                else
                {
                    // After the attack window a new target is drawn; if nothing carries the tag,
                    // Movement stays 4 and the window starts over.
                    finding();
                    Counttime = 0;
                }
                break;
            case 6:
                walking();
                break;
            case 2:
                // With wake_up_limit 3, for example, wake pose 2 holds for about 3 seconds before
                // walking starts.
                if (Counttime < wake_up_limit)
                {
                    animator1.SetInteger("stastusSup", 2);
                    Counttime = Counttime + Time.deltaTime;
                }
                else
                {
                    Counttime = 0;
                    animator1.SetInteger("stastusSup", 6);
                    Movement = 6;
                }
                break;
            default:
                animator1.Play(animator1.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0);
                break;
        }
	}
    void attacking()
    {
        if (target != null)
        {
            // The 1-unit range is measured against the target's localPosition, which equals its
            // world position only when the target has no parent.
            if (Vector3.Distance(transform.position, target.transform.localPosition) <= 1)
            {
                // Pose 4 is used when the target lies further along z than the helper, and pose 7
                // otherwise.
                if (target.transform.localPosition.z > transform.position.z)
                {
                    animator1.SetInteger("stastusSup", 4);
                    target.GetComponent<enemies>().HP = target.GetComponent<enemies>().HP - 10.0f;
                }
                else
                {
                    animator1.SetInteger("stastusSup", 7);
                    target.GetComponent<enemies>().HP = target.GetComponent<enemies>().HP - 10.0f;
                }
            }
        }
        else
        {
            Movement = 0;
        }
    }
    void walking()
    {
        if (target != null)
        {
            // Lerp by deltaTime × speed covers a fixed share of the remaining gap each frame, e.g.
            // 0.02 s × 5 = 10%, so the helper eases in; it aims at y = 1 and half a unit past the
            // target on z.
            this.transform.position = Vector3.Lerp(transform.position, new Vector3(target.transform.position.x, 1, target.transform.position.z + 0.5f), Time.deltaTime * speed);
            if (target.transform.localPosition.z > transform.position.z)
            {
                animator1.SetInteger("stastusSup", 6);
            }
            else
            {
                animator1.SetInteger("stastusSup", 8);
            }
            if (Vector3.Distance(transform.position, target.transform.localPosition) <= 1)
            {
                Movement = 4;
            }
        }
        else
        {
            Movement = 0;
        }
    }
    void finding()
    {
        // FindGameObjectsWithTag returns an array that is empty when no object carries the tag; an
        // empty result skips the loop and leaves Movement unchanged.
        if (GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)") != null)
        {
            enemies1 = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
            foreach (GameObject y in enemies1)
            {
                // Each pass draws a random element, so the final target is the last draw, not y;
                // the integer Random.Range excludes its upper bound, so the index stays inside the
                // array.
                target = enemies1[Random.Range(0, enemies1.Length)];
                if (target != null)
                {
                    Movement = 6;
                }
                else
                {
                    Movement = 0;
                }
            }
        }
    }
}
