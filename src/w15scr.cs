/*
 * Lets the player drag this object with the mouse, within x from -8 to 8 and y from -3 to 4. A
 * press starts tracking, and each frame adds the pointer's world movement to a stored position,
 * clamps it and applies it. A release stops the tracking.
 */
using UnityEngine;

public class w15scr : MonoBehaviour {
	private Transform tr;
	private Vector3 vec;
	private Vector3 mp;
	private Vector3 delta;
	private Vector3 oldmp;
	private bool flag;

	void Awake () {
		tr = transform;
		// vec is kept apart from the transform and only adds up drag deltas, so moves of the
		// transform by anything else are overwritten on the next drag.
		vec = tr.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (flag) {
			mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			delta = mp - oldmp;
			vec += delta;
			if (vec.x < -8f) {
				vec.x = -8f;
			}
			if (vec.x > 8f) {
				vec.x = 8f;
			}
			if (vec.y > 4f) {
				vec.y = 4f;
			}
			if(vec.y < -3f) {
				vec.y = -3f;
			}
			tr.position = vec;
			oldmp = mp;
		}

	}
	
	void OnMouseDown () {
		mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Setting oldmp to the press point makes the first frame's delta zero rather than a jump
		// from where the last drag ended.
		oldmp = mp;
		flag = true;
	}
	
	void OnMouseUp () {
		flag = false;
	}
}
