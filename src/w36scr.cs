/*
 * Moves this object to the next stored tropa position each time the device's tilt on x or z
 * crosses 0.6 the opposite way from its last crossing. After the eighteenth step it goes to the
 * next level.
 */
using UnityEngine;
using System.Collections.Generic;

public class w36scr : MonoBehaviour {
	private Transform tr;
	private bool xTilted;
	private bool w;
	private bool zTilted;
	private bool step = false;
	private Vector3 v;
	private int i = 0;

	/// <summary>
	/// Needs at least 18 entries; addPos, run from the inspector's context menu, appends the
	/// current position.
	/// </summary>
	public List <Vector3> tropa = new List<Vector3>();

	void Awake () {
		tr = transform;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		v = Input.acceleration;
		if (xTilted) {
			// Each axis flips only after passing 0.6 the other way, so holding a tilt counts as
			// one step.
			if (v.x < -0.6f) {
				step = true;
				xTilted = false;
			}
		} else {
			if (v.x > 0.6f) {
				xTilted = true;
				step = true;
			}
		}
		if (zTilted) {
			if (v.z < -0.6f) {
				step = true;
				zTilted = false;
			}
		} else {
			if (v.z > 0.6f) {
				zTilted = true;
				step = true;
			}
		}

		if (step) {
			step = false;
			tr.position = tropa[i];
			i++;
			// Positions 0 to 17 are used; after the 18th step, i wraps back to 0.
			if (i > 17) {
				worldScr.instance.goNext ();
				i = 0;
			}
		}
	}

	[ContextMenu ("Add pos")]
	public void addPos () {
		tropa.Add (transform.position);
	}
}
