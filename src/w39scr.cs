/*
 * Sets the door's height from the device volume ratio read through AndBri, first at start and then
 * again while the level runs.
 */
using UnityEngine;

public class w39scr : MonoBehaviour {
	public Transform door;
	private float offset;
	private bool flag = false;
	private float timer;

	private float maxV = 1f;
	private float nowV = 1f;
	private float sign = 1f;
	
	void Start () {
		maxV = AndBri.instance.maxVolumeValue ();
		nowV = AndBri.instance.volumeValue ();
		// Above half volume the height equals the ratio; otherwise it is 1 minus the ratio, so at
		// 3 of 15 the height is 0.8 and lowering the volume raises the door.
		if ((nowV / maxV) > 0.5f) {
			offset = 0f;
			sign = 1f;
		} else {
			offset = 1f;
			sign = -1f;
		}
		door.localScale = new Vector3 (1f, offset + sign * nowV / maxV, 1f);
	}
	
	void Update () {
		timer += Time.deltaTime;

		// timer is never reset, so after the first 0.2 seconds this runs every frame.
		if (timer > 0.2f) {
			nowV = AndBri.instance.volumeValue ();
			
			Debug.unityLogger.Log ("mylog", "nowV " + nowV.ToString () + " |||| maxV " + maxV.ToString ());
			
			door.localScale = new Vector3 (1f, offset + sign * nowV / maxV, 1f);
		}
	}
}
