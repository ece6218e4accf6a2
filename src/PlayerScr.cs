using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hero: walks and faces left or right, jumps when grounded, turns upside down in state 1.
/// </summary>
public class PlayerScr : MonoBehaviour {

	public float speed = 5f;
	public float jumpSpeed = 10f;
	public bool isBlock;
	public bool isGrounded;
	Rigidbody2D rb;
	int dir = 0; //-1 left, 0 stop, 1 right
	int state = 0; //0 normal, 1 upside down
	bool mega;
	Vector3 vec;
	HashSet<GameObject> ground = new HashSet<GameObject> (); //contacts that let the hero jump

	void Awake () {
		rb = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		if (dir != 0)
			rb.velocity = new Vector2 (dir * speed, rb.velocity.y);
	}

	public void goLeft () {
		if (isBlock || mega)
			return;
		walk (-1);
	}

	public void goRight () {
		if (isBlock || mega)
			return;
		walk (1);
	}

	// The level moves the hero right even while isBlock refuses the player's input.
	public void moveRight () {
		if (mega)
			return;
		walk (1);
	}

	void walk (int d) {
		dir = d;
		vec = transform.localScale;
		vec.x = d * Mathf.Abs (vec.x);
		transform.localScale = vec;
		rb.velocity = new Vector2 (d * speed, rb.velocity.y);
	}

	public void goStop () {
		dir = 0;
		rb.velocity = new Vector2 (0, rb.velocity.y);
	}

	public void jump () {
		if (!isGrounded || isBlock || mega)
			return;
		// Upside down, a jump goes downward.
		rb.velocity = new Vector2 (rb.velocity.x, state == 1 ? -jumpSpeed : jumpSpeed);
		worldScr.instance.playSound (1);
	}

	public void restart (Vector3 pos) {
		transform.position = pos;
		rb.velocity = Vector2.zero;
	}

	public void die () {
		dir = 0;
		rb.velocity = Vector2.zero;
	}

	public Rigidbody2D getRb () {
		return rb;
	}

	public void change_state (int s) {
		state = s;
		vec = transform.localScale;
		vec.y = s == 1 ? -Mathf.Abs (vec.y) : Mathf.Abs (vec.y);
		transform.localScale = vec;
	}

	public int switchState () {
		change_state (1 - state);
		isGrounded = false;
		return state;
	}

	// Stops the hero and refuses all input for good.
	public void megaBlock () {
		mega = true;
		goStop ();
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (collision.gameObject.tag != "noJump") {
			ground.Add (collision.gameObject);
			isGrounded = true;
		}
	}

	void OnCollisionExit2D (Collision2D collision) {
		if (collision.gameObject.tag != "noJump") {
			ground.Remove (collision.gameObject);
			isGrounded = ground.Count > 0;
		}
	}
}
