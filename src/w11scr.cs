using UnityEngine;

public class w11scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D (Collider2D collision) {

		if (collision.tag == "Player") {
			// Opens the first door found in the scene when the player enters.
			FindObjectOfType<DoorScr>().doThis(0);
		}

	}
}
