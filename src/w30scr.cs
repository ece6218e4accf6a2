using UnityEngine;

public class w30scr : MonoBehaviour {
	public DoorScr ds;
	private float timer = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Polls airplane mode twice a second and opens the door while it is on.
		if (timer > 0.5f) {
			timer = 0f;
			if (AndBri.instance.isAirplane ()) {
				ds.doThis(0);
			}
		}
	}
}
