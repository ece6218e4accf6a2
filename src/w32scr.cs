using UnityEngine;

public class w32scr : MonoBehaviour {
	private int i = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A press in the right quarter followed by a release in the left quarter counts as a swipe
		// to the next level.
		if (Input.GetMouseButtonDown(0)) {
			if (Input.mousePosition.x > (Screen.width * 0.75f)) {
				i = 1;
			}
		}
		
		if (Input.GetMouseButtonUp(0)) {
			if (Input.mousePosition.x < (Screen.width * 0.25f) && i == 1) {
				worldScr.instance.goNext();
			} else {
				i = 0;
			}
		}
	}
}
