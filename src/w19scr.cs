/*
 * Moves this object in one of four directions, chosen from its rotation, once the player lines up
 * with it. After that it keeps moving every physics step, and refresh puts it back at its start
 * and rearms it.
 */
using UnityEngine;

public class w19scr : MonoBehaviour {
	public float speed = 0.1f;
	private Transform tr;
	private Transform player;
	private int turn;
	public float ping = 1f;
	
	private Vector3 sp;
	private bool flag = false;
	
	void Awake () {
		tr = transform;
		// Needs worldScr.instance and its ps to be set before this Awake runs.
		player = worldScr.instance.ps.transform;
		// Only exact rotations of 0, 90, 180 or 270 degrees set turn; any other angle leaves it at
		// 0, so the object moves up.
		if (tr.eulerAngles.z == 0f) {
			turn = 0;
		}
		if (tr.eulerAngles.z == 90f) {
			turn = 1;
		}
		if (tr.eulerAngles.z == 180f) {
			turn = 2;
		}
		if (tr.eulerAngles.z == 270f) {
			turn = 3;
		}
		
		sp = tr.position;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (flag) {
			if (turn == 0) {
				// turn 0 moves up, 1 moves left, 2 moves down and 3 moves right, by speed units
				// per physics step.
				tr.position += Vector3.up * speed;
			}
			if (turn == 2) {
				tr.position -= Vector3.up * speed;
			}
			if (turn == 1) {
				tr.position += Vector3.left * speed;
			}
			if (turn == 3) {
				tr.position -= Vector3.left * speed;
			}
		} else {
			// Vertical movers start when the player is within ping horizontally. With ping 1, a
			// player x of 2.5 and an object x of 3 start it.
			if (turn == 0 || turn == 2) {
				if (Mathf.Abs(player.position.x - tr.position.x) < ping) {
					flag = true;
				}
			} else {
				if (Mathf.Abs(player.position.y - tr.position.y) < ping) {
					flag = true;
				}
			}
		}
	}
	
	public void refresh () {
		flag = false;
		tr.position = sp;
	}
}
