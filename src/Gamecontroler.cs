using UnityEngine;

public class Gamecontroler : MonoBehaviour {
	
	// Use this for initialization
	void  Start  () {
		
	}

	Vector2 Position2d;
	// Update is called once per frame
	void Update () {
		// Only the first finger's initial touch is recorded; later phases of a held touch leave
		// the stored position unchanged.
		if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
						Position2d = Input.GetTouch (0).position;
				}
		}
		if (Input.GetMouseButtonDown(0)) {
			Position2d = Input.mousePosition;
		}
	}
}
