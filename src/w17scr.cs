/*
 * Counts collisions with the Player and plays a sound on each while sound is on. From the fourth
 * hit on, the object breaks loose and falls.
 */
using UnityEngine;

public class w17scr : MonoBehaviour {
	/// <summary>
	/// Starting at 3, counter first drops below zero on the fourth hit (3, 2, 1, 0, -1).
	/// </summary>
	private int counter = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnCollisionEnter2D (Collision2D collision) {

		if (collision.gameObject.tag == "Player") {
			counter--;
			if (MyConst.sound) {
				GetComponent<AudioSource>().Play();
			}
			if (counter < 0) {
				// The child's collider becomes a trigger and its sprite is drawn higher, while the
				// body turns dynamic and is flung up and to the right, spinning.
				transform.GetChild(0).GetComponent<Collider2D>().isTrigger = true;
				transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 5;
				GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
				GetComponent<Rigidbody2D>().velocity = new Vector2(1f, 5f);
				GetComponent<Rigidbody2D>().angularVelocity = 300f;
			}
		}
	}
}
