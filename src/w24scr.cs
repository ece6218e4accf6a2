/*
 * Opens the door once, when the sound and music settings are both off.
 */
using UnityEngine;

public class w24scr : MonoBehaviour {
	public DoorScr ds;
	private bool flag;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate () {
		if (!flag && !MyConst.sound && !MyConst.music) {
			flag = true;
			ds.doThis(0);
		}
	}
}
