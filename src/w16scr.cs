/*
 * Hides this object as soon as anything tagged Player collides with it.
 */
using UnityEngine;

public class w16scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter2D (Collision2D collision) {

		if (collision.gameObject.tag == "Player") {
			gameObject.SetActive(false);
		}

	}
}
