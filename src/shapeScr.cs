/*
 * Calls die(0) on the world object whenever a collider whose name is exactly hero enters this
 * trigger.
 */
using UnityEngine;

public class shapeScr : MonoBehaviour {
	public worldScr ws;

	// Use this for initialization
	void Start () {
		if (ws == null) {
			ws = worldScr.instance;
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "hero") {
			ws.die(0);
		}
	}
}
