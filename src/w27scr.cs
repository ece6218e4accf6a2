/*
 * Drives the player's body from device tilt every frame, after setting isBlock on its PlayerScr.
 */
using UnityEngine;

public class w27scr : MonoBehaviour {
	private Rigidbody2D rb;
	public float speed = 8f;
	private Vector3 vecAcs;
	public bool revert;

	// Use this for initialization
	void Start () {
		GetComponent<PlayerScr> ().isBlock = true;
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		vecAcs = Input.acceleration;
		// The x tilt is doubled and clamped to -1..1, so a tilt of 0.5 already gives full speed; y
		// is not clamped.
		vecAcs.x *= 2f;
		if (vecAcs.x < -1f) {
			vecAcs.x = -1f;
		}

		if (vecAcs.x > 1f) {
			vecAcs.x = 1f;
		}

		// revert negates both axes and swaps them, so tilt x drives vertical speed: with speed 8
		// and a tilt x of 0.3, the y velocity is -4.8.
		if (revert) {
			vecAcs.x = -speed * vecAcs.x;
			vecAcs.y = -speed * vecAcs.y;
			rb.velocity = new Vector2 (vecAcs.y, vecAcs.x);
		} else {
			vecAcs.x = speed * vecAcs.x;
			vecAcs.y = speed * vecAcs.y;
			rb.velocity = new Vector2 (vecAcs.x, vecAcs.y);
		}
	}
}
