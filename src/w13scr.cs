using UnityEngine;

public class w13scr : MonoBehaviour {
	private float time = 0;
	public float timeAdd = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (time > 0f) {
			time -= Time.deltaTime;
		}
	}

	/// <summary>
	/// A second tap within timeAdd seconds of the first opens the door.
	/// </summary>
	void OnMouseDown () {
		if (time > 0f) {
			GetComponent<DoorScr>().doThis(0);
		} else {
			time = timeAdd;
		}
	}
}
