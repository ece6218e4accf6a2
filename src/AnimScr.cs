/*
 * Loops a sprite animation on this object's Image and runs a two-stage fade-in: first the separate
 * img fades in, then this Image does. After both fades, a press of the main mouse button calls
 * worldScr.instance.clkMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimScr : MonoBehaviour
{
	public Sprite[] ss;
	public Image img;
	Image image;
	public int fps;
	int cadr;
	int i;
	float alp;
	bool flag = true;
	bool appear = true;
	// Use this for initialization
	void Awake ()
	{
		image = GetComponent<Image> ();
	}
	// Update is called once per frame
	void Update ()
	{
		cadr++;
		// fps is a frame count per sprite and not frames per second: with fps 5 the counter must
		// exceed 5, so the sprite changes every 6th frame.
		if (cadr > fps) {
			cadr = 0;
			i++;
			if (i >= ss.Length)
				i = 0;
			image.sprite = ss [i];
		}

		if (flag) {
			// Alpha rises by 0.01 each frame, so each fade takes 100 frames, and MoveTowards lands
			// exactly on 1 for the equality test.
			alp = Mathf.MoveTowards (alp, 1, 0.01f);
			img.color = new Color (1, 1, 1, alp);
			if (alp == 1) {
				alp = 0;
				flag = false;
				
			}
		} else {
			if (appear) {
				alp = Mathf.MoveTowards (alp, 1, 0.01f);
				image.color = new Color (1, 1, 1, alp);
				if (alp == 1) {
					appear = false;

				}
			} else {
				if (Input.GetMouseButtonDown (0))
					worldScr.instance.clkMenu ();
			}
		}
	}

}
