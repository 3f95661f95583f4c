using UnityEngine;

public class playerSETUP : MonoBehaviour {
    public GameObject player;
    // Use this for initialization
    void Start () {
        // Puts the assigned player at a fixed start point when the scene begins.
        player.GetComponent<Transform>().position = new Vector3(4.5f, 1, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
