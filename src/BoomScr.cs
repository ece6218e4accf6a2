using UnityEngine;

public class BoomScr : MonoBehaviour {
	private int state = 0;
	private Vector3 vec;
	
	private Transform[] trs = new Transform[8];
	private Vector3[] starts = new Vector3[8];
	private float spd = 0.025f;
	private float tim = 1f;

	/// <summary>
	/// Expects at least eight children; each one flies outward along its own z rotation.
	/// </summary>
	void Awake () {
		for (int i=0; i<8; i++) {
			trs[i] = transform.GetChild(i);
			starts[i] = trs[i].localPosition;
		}
	}

	void OnEnable () {
		state = 1;
		// Each enabling restarts the burst from the start positions, with its sound, and hides the
		// object again after tim seconds.
		for (int i=0; i<8; i++) {
			trs[i].localPosition = starts[i];
		}
		if (MyConst.sound) {
			GetComponent<AudioSource> ().Play ();
		}
		Invoke ("disabl", tim);
	}

	void FixedUpdate () {
		if (state == 1) {
			for (int i=0; i<8; i++) {
				vec = trs[i].localPosition;
				// Each child moves 0.025 units per physics step along its angle.
				vec.x += spd * Mathf.Cos(trs[i].localEulerAngles.z * Mathf.Deg2Rad);
				vec.y += spd * Mathf.Sin(trs[i].localEulerAngles.z * Mathf.Deg2Rad);
				trs[i].localPosition = vec;
			}
		}
	}

	void disabl () {
		gameObject.SetActive (false);
	}
}
