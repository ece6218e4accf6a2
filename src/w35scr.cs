/*
 * A door that shrinks its height to zero when opened and grows it back to full height when closed,
 * one step per physics tick while the pause object is inactive. isOpen makes a repeated open or
 * close call do nothing.
 */
using UnityEngine;

public class w35scr : DoSmthOnScr {
	private Transform tr;
	/// <summary>
	/// 0 is idle, 1 shrinks y toward 0 and 2 grows y toward 1.
	/// </summary>
	private int state = 0;
	private Vector3 startScale;
	private bool isOpen = false;
	private float speed = 0.04f;

	void Awake () {
		tr = transform;
		startScale = tr.localScale;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (state == 1) {
			if (worldScr.instance.pause.activeSelf) {
				return;
			}
			// At 0.04 per step, a full-height door takes 25 steps to reach zero; x and z are also
			// pulled to 1.
			tr.localScale = Vector3.MoveTowards(tr.localScale, new Vector3 (1f, 0, 1f), speed);
			if (tr.localScale.y == 0f) {
				state = 0;
			}
		}
		if (state == 2) {
			if (worldScr.instance.pause.activeSelf) {
				return;
			}
			tr.localScale = Vector3.MoveTowards(tr.localScale, new Vector3 (1f, 1f, 1f), speed);
			if (tr.localScale.y == 1f) {
				state = 0;
			}
		}
	}

	public void refresh () {
		state = 0;
		// This restores the scale captured in Awake, which can differ from the height of 1 that
		// undoThis grows back to.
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
