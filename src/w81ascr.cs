/*
 * Fades this sprite out while the Player is inside its trigger and back in after it leaves.
 */
using UnityEngine;

public class w81ascr : MonoBehaviour {
	private SpriteRenderer sr;
	private Color clr;
	private int state = 0;

	void Awake () {
		sr = GetComponent<SpriteRenderer> ();
		clr = sr.color;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			if (clr.a > 0f) {
				// At 0.05 per frame, a full fade takes about 20 frames; an alpha at or below zero
				// is set to 0 on the next frame.
				clr.a -= 0.05f;
			} else  {
				clr.a = 0f;
				state = 0;
			}
			sr.color = clr;
		}
		if (state == 2) {
			if (clr.a < 1f) {
				clr.a += 0.05f;
			} else  {
				clr.a = 1f;
				state = 0;
			}
			sr.color = clr;
		}
	}

	void OnTriggerEnter2D  (Collider2D collision) {

		if (collision.tag == "Player") {
			// Entering mid-fade reverses the fade from the current alpha.
			state = 1;
		}

	}
	
	void OnTriggerExit2D  (Collider2D collision) {
		
		if (collision.tag == "Player") {
			state = 2;
		}
		
	}
}
