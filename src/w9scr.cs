/*
 * Grows the object's y scale back toward 1 by speed every physics step. Each doThis call knocks
 * 0.4 off the y scale, clamped at 0, and refresh restores the scale recorded in Awake. With revert
 * set, the object starts collapsed at y 0.
 */
using UnityEngine;

public class w9scr : DoSmthOnScr {
	
	Transform tr;
	public float speed = 0.01f;
	int state;
	Vector3 startScale;
	bool isOpen;
	public bool revert;

	void Awake () 
	{
		tr = transform;	
		if (revert) {
			tr.localScale = new Vector3 (1f, 0f, 1f);
		}
		startScale = tr.localScale;
	}

	void Start () {
	}

	void FixedUpdate()
	{		
		// With speed 0.01, a single 0.4 knock recovers in 40 FixedUpdate steps.
		tr.localScale = Vector3.MoveTowards (tr.localScale, new Vector3 (1f, 1f, 1f), speed);
	}

	public void refresh()
	{
		state = 0;
		tr.localScale = startScale;
		isOpen = false;
	}

	public override void doThis(int id)
	{
		tr.localScale += Vector3.down * 0.4f;
		// The clamp keeps repeated hits from driving the scale negative.
		if (tr.localScale.y < 0f)
			tr.localScale = new Vector3 (1f, 0f, 1f);
	}

	public override void undoThis(int id)
	{
	}
}
