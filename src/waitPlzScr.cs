using UnityEngine;

public class waitPlzScr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes this object as soon as the scene with build index 1 is loaded.
		if (Application.loadedLevel == 1) {
			Destroy(gameObject);
		}
	}
}
