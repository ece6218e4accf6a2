using UnityEngine;

public class toNextLevel : MonoBehaviour {
	private bool flag = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D (Collider2D other) {
		// The flag makes goNext run only once, since the stay callback repeats every physics step.
		if (other.name == "hero" && flag) {
			flag = false;
			worldScr.instance.goNext();
		}
	}
}
