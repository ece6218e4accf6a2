/*
 * Acts as a pressure plate. Each frame it checks whether its 2D collider touches layerMask, and
 * when it changes between free and pressed it moves the second child's visual down or up by 0.1.
 * On each change it calls doThis or undoThis on every target in dson, with the two swapped when
 * revert is set. click and unclick produce the same effects from code.
 */
using UnityEngine;

public class GameButtonScr : MonoBehaviour
{
	GameObject go1, go2;
	BoxCollider2D bc;
	public LayerMask layerMask;
	public DoSmthOnScr[] dson;
	Transform tr;
	Vector3 v1, v2;
	bool isPressed;
	AudioSource aus;
	public bool revert, blocked;
	public int id = 0;
	public bool makeUndo = false;
	public int timesForOpen = 1;
	void Awake ()
	{
		go1 = transform.GetChild (0).gameObject;
		go2 = transform.GetChild (1).gameObject;
		tr = go2.transform;
		bc = GetComponent<BoxCollider2D> ();
		v1 = tr.localPosition;
		v2 = tr.localPosition;
		v2.y -= 0.1f;
		// This check uses no mask, so anything already touching the plate starts it pressed, and
		// its first event is a release.
		if (bc.IsTouchingLayers ()) {
			isPressed = true;
		}
		aus = GetComponent<AudioSource> ();
	}
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		if (blocked)
			return;
		if (!isPressed) {
			if (bc.IsTouchingLayers (layerMask)) {
				tr.localPosition = v2;
				isPressed = true;
				if (MyConst.sound) {
					aus.Play ();
				}
				
				// With timesForOpen 3, the first two presses only count down here, and the third
				// press triggers the targets. The count is never restored, so every later press
				// triggers at once.
				if (timesForOpen > 1)
				{
					timesForOpen--;
					return;
				}
				if (dson != null) {
				
					if (!revert) {
						foreach (DoSmthOnScr ds in dson) {
							ds.doThis (id);
						}
					} else {
						foreach (DoSmthOnScr ds in dson) {
							ds.undoThis (id);
						}
					}
				}
			}
		} else {
			if (!bc.IsTouchingLayers (layerMask)) {
				tr.localPosition = v1;
				isPressed = false;
				if (dson != null) {
					if (revert) {
						foreach (DoSmthOnScr ds in dson) {
							ds.doThis (id);
						}
					} else {
						foreach (DoSmthOnScr ds in dson) {
							ds.undoThis (id);
						}
					}
				}
			}
		}
	}

	public void click ()
	{
		if (MyConst.sound) {
			aus.Play ();
		}
		tr.localPosition = v2;

		if (dson != null) {
			
			if (!revert) {
				foreach (DoSmthOnScr ds in dson) {
					ds.doThis (id);
				}
			} else {
				foreach (DoSmthOnScr ds in dson) {
					ds.undoThis (id);
				}
			}
		}
	}

	public void unclick ()
	{
		tr.localPosition = v1;
		// Targets are reversed only when makeUndo is set; otherwise unclick only raises the
		// visual.
		if (makeUndo) {
			foreach (DoSmthOnScr ds in dson) {
				ds.undoThis (id);
			}	
		}
	}
}
