/*
 * Turns a child label into a level number, unlocks the button only when saved progress has reached
 * that level, and on click loads the level's scene. When the current level is 62, clicks instead
 * step w62scr.n through a sequence that opens a door.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class levelButtonScr : MonoBehaviour {


	int level;

	public int step=1;



	void Awake(){
		level = int.Parse (transform.GetChild (0).GetComponent<Text> ().text);

		// Each step adds 16, so label "5" with step 2 becomes level 21.
		level = level + 16 * (step - 1);

		transform.GetChild (0).GetComponent<Text> ().text = level+"";

		gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			click();
		});
	}

	void OnEnable () {
		// Runs on every enable, so a newly reached level unlocks when the panel reopens.
		if (PlayerPrefs.GetInt ("level", 1) >= level) {
			gameObject.GetComponent<Button> ().interactable = true;
			transform.GetChild (0).GetComponent<Text> ().color = Color.white;
		} else {
			gameObject.GetComponent<Button> ().interactable = false;
			transform.GetChild (0).GetComponent<Text> ().color = new Color( 50/255f, 50/255f, 50/255f);
		}


	}

	void Update () {
		
	}

	void click(){
		if (MyConst.nowLevel == 62) {
			if (level == 1) {
				w62scr.n = 1;
			}
			if (level == 12) {
				w62scr.n = 2;
			}
			// Levels 1 to 4 must be clicked in order; an out-of-order click leaves n unchanged.
			if (level == 2 && w62scr.n == 1) {
				w62scr.n = 2;
			}
			if (level == 3 && w62scr.n == 2) {
				w62scr.n = 3;
			}
			if (level == 4 && w62scr.n == 3) {
				w62scr.n = 4;
				w62scr.open = true;
				FindObjectOfType<menuScr> ().openDoor ();
			}
			if (level == 34) {
				w62scr.n = 4;
				w62scr.open = true;
				FindObjectOfType<menuScr> ().openDoor ();
			}
		} else {
			GameObject.Find ("_Scriptor").GetComponent<menuScr> ().playSound (0);
			// Scene index is level + 1, as in menuScr.clkStart.
			SceneManager.LoadScene (level + 1);
		}
	}
}
