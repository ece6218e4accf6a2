/*
 * A door with the same scale animation, opened or closed every physics step by the player's
 * facing. A negative x scale on the player opens it, and any other value closes it, at 0.02 per
 * step.
 */
using UnityEngine;

public class w37scr : DoSmthOnScr {
	private Transform tr;
	private int state = 0;
	private Vector3 startScale;
	private bool isOpen = false;
	private float speed = 0.02f;

	void Awake () {
		tr = transform;
		startScale = tr.localScale;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		// isOpen makes these calls do nothing while the facing stays the same, so the sound plays
		// only when the scale changes to negative.
		if (worldScr.instance.ps.transform.localScale.x < 0f) {
			doThis(0);
		} else {
			undoThis(0);
		}

		if (state == 1) {
			// From full height, 50 steps reach zero; turning back partway reverses from the
			// current height.
			tr.localScale = Vector3.MoveTowards(tr.localScale, new Vector3 (1f, 0, 1f), speed);
			if (tr.localScale.y == 0f) {
				state = 0;
			}
		}
		if (state == 2) {
			tr.localScale = Vector3.MoveTowards(tr.localScale, new Vector3 (1f, 1f, 1f), speed);
			if (tr.localScale.y == 1f) {
				state = 0;
			}
		}
	}

	/// <summary>
	/// After this, the next FixedUpdate reopens the door at once if the player's x scale is still
	/// negative.
	/// </summary>
	public void refresh () {
		state = 0;
		tr.localScale = startScale;
		isOpen = false;
	}
	
	public override void doThis (int id = 0) {
		if (isOpen) {
			return;
		}

		isOpen = true;
		if (MyConst.sound) {
			GetComponent<AudioSource> ().Play ();
		}
		state = 1;
	}
	
	public override void undoThis (int id) {
		if (!isOpen) {
			return;
		}
		isOpen = false;
		state = 2;
	}
}
