/*
 * Reacts to the first two Player collisions. The first plays a sound and shows go. The second
 * hides go and slides this object to a fixed point, where it opens the door and plays world sound
 * 0.
 */
using UnityEngine;

public class w29scr : MonoBehaviour {
	private AudioSource aus;
	public DoorScr ds;
	private int counter = 0;
	public GameObject go;
	private bool flag = false;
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
			// Moves up to 0.3 units per frame; the exact y comparison works because MoveTowards
			// returns the target itself once it is within one step.
			tr.position = Vector3.MoveTowards(tr.position, new Vector3(-0.074f, 1.25f, 0f), 0.3f);
			if (tr.position.y == 1.25f) {
				flag = false;
				ds.doThis(0);
				worldScr.instance.playSound(0);
			}
		}
	}

	void OnCollisionEnter2D (Collision2D collision) {

		if (collision.gameObject.tag == "Player") {
			// Hits after the second only raise counter.
			counter++;
			if (counter == 1) {
				if (MyConst.sound) {
					aus.Play ();
				}
				go.SetActive (true);
			}

			if (counter == 2) {
				if (MyConst.sound) {
					aus.Play ();
				}
				flag = true;
				go.SetActive (false);
			}
		}
	}
}
