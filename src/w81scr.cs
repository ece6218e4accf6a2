/*
 * Wraps tr around once it passes x -10.3: from above y 0 it goes to the lower spot, otherwise to
 * the upper one, and each wrap calls moveRight on the player. It also shows doit while the Player
 * is inside this trigger.
 */
using UnityEngine;

public class w81scr : MonoBehaviour {
	public Transform tr;
	public GameObject doit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (tr.position.x < -10.3f) {
			if (tr.position.y > 0f) {
				tr.position = new Vector3(-10.2f, -3.1f, 0f);
				worldScr.instance.ps.moveRight();
			} else {
				tr.position = new Vector3(-10.2f, 2.51f, 0f);
				worldScr.instance.ps.moveRight();
			}

		}
	}


	public void OnTriggerEnter2D (Collider2D collision) {

		if (collision.tag == "Player") {
			doit.SetActive(true);
		}

	}

	public void OnTriggerExit2D (Collider2D collision) {
		
		if (collision.tag == "Player") {
			doit.SetActive(false);
		}
		
	}
}
