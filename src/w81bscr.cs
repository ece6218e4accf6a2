/*
 * A one-time button. Clicking it hides the button, calls megaBlock on the player and cross-fades
 * sit1 in and sit2 out. After 3 seconds it swaps dor for anim, hides both sprites and pauses the
 * music, and after 8 seconds any tap opens the menu.
 */
using UnityEngine;

public class w81bscr : MonoBehaviour {
	private SpriteRenderer sr;
	public SpriteRenderer sit1;
	public SpriteRenderer sit2;
	private bool flag = false;
	private float alp = 0;

	public GameObject anim;
	public GameObject dor;

	private bool block = false;
	public bool endflag = false;

	void Awake () {
		sr = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (endflag) {
			if (Input.GetMouseButtonDown(0)) {
				worldScr.instance.clkMenu();
			}
		}

		// This comes after the endflag check so that the menu tap still works once block is set.
		if (block) {
			return;
		}

		if (flag) {
			// At 0.038 per frame, alp reaches full in about 27 frames.
			if (alp < 1f){
				alp += 0.038f;
			} else {
				alp = 1f;
			}
			sit1.color = new Color (1f, 1f, 1f, alp);
			sit2.color = new Color (1f, 1f, 1f, 1f - alp);
		}

	}

	public void OnMouseDown () {
		if (!flag) {
			// The gray press feedback shows only until the button has been used.
			sr.color = Color.gray;
		}
	}

	public void OnMouseUp () {
		if (!flag) {
			sr.color = Color.white;
		}
	}

	public void OnMouseUpAsButton () {
		// flag lets the click take effect once.
		if (flag) {
			return;
		}
		sr.color = new Color (1f, 1f, 1f, 0f);
		flag = true;
		worldScr.instance.ps.megaBlock ();
		Invoke ("setAnim", 3f);
		Invoke ("end", 8f);
	}

	public void end () {
		endflag = true;
	}

	public void setAnim () {
		block = true;
		dor.SetActive (false);
		anim.SetActive (true);
		sit1.color = new Color (1f, 1f, 1f, 0f);
		sit2.color = new Color (1f, 1f, 1f, 0f);
		MusicScr.instance.pause ();
	}
}
