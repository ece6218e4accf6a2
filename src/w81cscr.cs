/*
 * Hops upward, first after timer seconds and then every 1.5 seconds. It explodes when it hits the
 * Player, or at a 3-second check that finds other inactive: it moves boom to its position, shows
 * it and hides itself.
 */
using UnityEngine;

public class w81cscr : MonoBehaviour {
	public GameObject boom;
	public GameObject other;
	public float timer = 1f;
	public float timer2 = 3f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0f) {
			// Later hops wait 1.5 seconds, not the inspector's value.
			timer = 1.5f;
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 7f);
		}

		timer2 -= Time.deltaTime;
		if (timer2 < 0f) {
			timer2 = 3f;
			if (!other.activeSelf) {
				boom.transform.position = transform.position;
				boom.SetActive(true);
				gameObject.SetActive(false);
			}
		}
	}


	public void OnCollisionEnter2D (Collision2D collision) {

		if (collision.gameObject.tag == "Player") {
			boom.transform.position = transform.position;
			boom.SetActive(true);
			gameObject.SetActive(false);
		}

	}
}
