/*
 * A Morse input pad: pressing plays a tone, and each release adds a dash if held over 0.45 seconds
 * or a dot otherwise. Spelling three dots, three dashes and three dots opens the door, shows S O S
 * and locks the pad.
 */
using UnityEngine;

public class w20scr : MonoBehaviour {
	public DoSmthOnScr door;
	private bool flag = false;
	private AudioSource aus;
	public TextMesh tm;
	private float time = 0f;
	private bool block = false;

	void Awake () {
		aus = GetComponent<AudioSource>();
	}

	void Update () {
		if (block) {
			return;
		}

		time += Time.deltaTime;
		if (flag) {
			
		} else {
			// After 2.2 seconds with no press, the typed sequence is cleared.
			if (time > 2.2f) {
				tm.text = string.Empty;
			}
		}
	}

	void OnMouseDown () {
		if (block)
			return;

		flag = true;
		time = 0f;
		aus.Play ();
	}

	void OnMouseUp () {
		if (block) {
			return;
		}
		
		flag = false;
		aus.Stop ();
		aus.time = 0f;
		if (time > 0.45f) {

			tm.text += "- ";
		} else {

			tm.text += ". ";
		}

		// The whole text must equal this sequence, so any extra symbol typed before it prevents a
		// match until the timeout clears it.
		if (tm.text == ". . . - - - . . . ") {
			door.doThis(0);
			block = true;
			tm.text = "S O S";
		}


		time = 0f;
	}
}
