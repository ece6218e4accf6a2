/*
 * Pages a level strip by mouse drag or arrow buttons and moves a background image with it at a
 * third of its offset. Each Update shows or hides the arrows for the end pages, then advances any
 * running slide until the strip reaches page * pageWidth. Mouse input is read only when no slide
 * runs: a drag moves the strip directly, and the release either turns the page or snaps back.
 * clkLeft and clkRight start the same slides as a swipe.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pages are 1920 wide. page runs from 0 to -4 (five pages), and the page strip rests at x =
/// page * 1920.
/// </summary>
public class levelSlide : MonoBehaviour {

	/// <summary>
	/// Integer division gives 960.
	/// </summary>
	float halfPage = 1920/ 2;
	float pageWidth = 1920;

	float pressX;
	Vector3 mv;


	Vector3 vec,vec2,ivec;

	Transform rt,rt2;

	bool block;

	bool flag;

	public GameObject bleft,bright;

	float page;
	int slide;
	/// <summary>
	/// At 3000 units per second, a full 1920-wide page takes about 0.64 seconds.
	/// </summary>
	float speed=600*5;
	/// <summary>
	/// A release must travel more than dx*3 = 300 pixels to turn a page.
	/// </summary>
	float dx=100;



	public GameObject image;
	// Use this for initialization
	void Start () {
		rt = GetComponent<RectTransform> ();
		rt2 = image.GetComponent<RectTransform> ();
		vec = rt.localPosition;
		vec2 = rt.localPosition;
		rt.localPosition = vec;

		vec = transform.localPosition;
		vec.x = 0;

		ivec = rt2.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if (page == 0) {
			if (bleft.activeSelf) {
				bleft.SetActive (false);
			}
		} else if (page == -4) {
			if (bright.activeSelf) {
				bright.SetActive (false);
			}
		} else {
			if (!bright.activeSelf) {
				bright.SetActive (true);
			}
			if (!bleft.activeSelf) {
				bleft.SetActive (true);
			}
		}


		// While block is set, a slide is running and input is ignored. slide 0 snaps back to the
		// current page, 1 moves to the next page, and 2 moves to the previous one.
		if (block) {

			if (slide == 0) {
				// The step direction comes from which side of the target the strip is on. Once it
				// passes the target, it is clamped there and block is cleared.
				if (vec.x < page * pageWidth) {
					flag = true;
					vec.x += speed * Time.deltaTime;
				} else {
					flag = false;
					vec.x -= speed * Time.deltaTime;
				}
				if (flag) {
					if (vec.x > page * pageWidth) {
						vec.x = page * pageWidth;
						block = false;
					}
				} else if (vec.x < page * pageWidth) {
					vec.x = page * pageWidth;
					block = false;
				}
				rt.localPosition = vec;

				ivec = vec;
				// The background sits at a third of the strip's x minus 960, so page -1 (strip at
				// -1920) puts it at -1600.
				ivec.x = ivec.x / 3 - 960;
				rt2.localPosition = ivec;
			}
			//центр -> лево
			if (slide == 1) {
				vec.x -= speed * Time.deltaTime;
				ivec.x -=  (speed / 2f) * Time.deltaTime;
				if (vec.x < page * pageWidth) {
					vec.x = page * pageWidth;
					block = false;
				}
				rt.localPosition = vec;

				ivec = vec;
				ivec.x = ivec.x / 3 - 960;
				rt2.localPosition = ivec;
			}
			//центр -> право
			if (slide == 2) {
				vec.x += speed * Time.deltaTime;
				ivec.x += (speed/2f) * Time.deltaTime;
				if (vec.x > page * pageWidth) {
					vec.x = page * pageWidth;
					block = false;
				}
				rt.localPosition = vec;

				ivec = vec;
				ivec.x = ivec.x / 3 - 960;
				rt2.localPosition = ivec;
			}

		}

		if (block) {
			return;
		}


		mv = Input.mousePosition;

		if (Input.GetMouseButtonDown (0)) {
			pressX = mv.x;
		}

		if (Input.GetMouseButton (0)) {
			// Movement under 40 pixels is ignored, so a tap does not shift the strip.
			if(Mathf.Abs(pressX-mv.x)<40)
				return;
			// At page -1, pressing at 1000 and dragging to 700 gives -1920 - 300 = -2220.
			vec.x = page*halfPage*2 - (pressX - mv.x);
			// The strip cannot be dragged right past the first page or left past the last.
			if (page == 0 && vec.x > 0)
				return;
			if (page == -4 && pressX>mv.x )
				return;
			rt.localPosition = vec;

			ivec = vec;
			ivec.x = ivec.x / 3 - 960;
			rt2.localPosition = ivec;
		}
		if (Input.GetMouseButtonUp (0)) {

			// A swipe left of more than 300 pixels moves to the next page, which lowers page.
			if (pressX - mv.x > dx*3) {
				if (page ==-4)
					return;
				slide = 1;
				page--;
			} else if (pressX - mv.x < -dx*3) {
				if (page == 0)
					return;
				slide = 2;
				page++;
			} else {
				if (page == 0 && pressX<mv.x )
					return;
				if (page == -4 && pressX>mv.x )
					return;
				if(Mathf.Abs(pressX-mv.x)<40)
					return;
				slide = 0;
				// vec is reloaded from the strip because the early returns above may have changed
				// vec without applying it.
				vec = rt.localPosition;

				ivec = vec;
				ivec.x = ivec.x / 3 - 960;
				rt2.localPosition = ivec;
			}
			block = true;
		}

	}

	public void clkLeft(){
		block = true;
		slide = 2;
		page++;
	}

	public void clkRight(){
		block = true;
		slide = 1;
		page--;
	}
}
