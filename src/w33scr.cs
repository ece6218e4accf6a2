/*
 * On the first Player trigger entry, this plays a sound, opens the door and slides this object to
 * (0, 0.5, 0). Later entries only count.
 */
using UnityEngine;

public class w33scr : MonoBehaviour {
	public DoorScr ds;
	private AudioSource aus;
	private int counter = 0;
	private bool flag;
	private Transform tr;
	
	void Awake () {
		tr = transform;
		aus = GetComponent<AudioSource>();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		if (flag) {
			// At 0.2 units per frame, MoveTowards lands exactly on the target, so the y comparison
			// ends the move.
			tr.position = Vector3.MoveTowards(tr.position, new Vector3(0f, 0.5f, 0f), 0.2f);
			if (tr.position.y == 0.5f) {
				flag = false;
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D collision) {
		
		if (collision.gameObject.tag == "Player") {
			counter++;
			if (counter == 1) {
				flag = true;
				if (MyConst.sound) {
					aus.Play();
				}
				ds.doThis(0);
			}
		}
	}
}
