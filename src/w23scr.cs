using UnityEngine;

public class w23scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Raises the saved level to at least 24 and never lowers it.
		if (PlayerPrefs.GetInt ("level", 1) < 24) {
			PlayerPrefs.SetInt ("level", 24);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
