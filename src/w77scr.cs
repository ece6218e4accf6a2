/*
 * Turns a camera into a draggable tile. Pressing and dragging its child collider moves the parent
 * camera's viewport rect. Releasing within 0.04 of a target slot snaps the tile there, locks it
 * and reports to w77ascr. myPlace is the slot in viewport units, derived from the camera's
 * starting world position. The static dd raises each newly grabbed camera above earlier ones.
 */
using UnityEngine;

public class w77scr : MonoBehaviour {

	Camera cam;
	Vector3 myPlace;
	Vector3 mp;

	public static float dd=0.1f;
	public static float dx, dy;
	public bool flag;

	void Awake () 
	{
		cam = transform.parent.GetComponent<Camera> ();
		GetComponent<BoxCollider2D> ().isTrigger = true;
		gameObject.tag = "noJump";
	}

	void Start () 
	{
		// x maps as (x + 7.5) / 20, so a camera at x = 2.5 gets slot x 0.5. y falls into bands:
		// below -4 gives 0, -4 to 0 gives 0.25, 0 to 2 gives 0.5, and anything higher gives 0.75.
		myPlace = transform.parent.position;
		myPlace.x += 7.5f;
		myPlace.x /= 20f;
		if (myPlace.y < -4f)
			myPlace.y = 0f;
		else if (myPlace.y < 0f)
			myPlace.y = 0.25f;
		else if (myPlace.y < 2f)
			myPlace.y = 0.5f;
		else
			myPlace.y = 0.75f;
	}
	
	void Update () 
	{
	
	}

	public void OnMouseDown()
	{
		if (flag)
			return;
		mp = Input.mousePosition;
		mp.x = mp.x / Screen.width;
		mp.y = mp.y / Screen.height;
		// The offset between the rect origin and the pointer, in 0 to 1 screen units, keeps the
		// grabbed point under the pointer while dragging. It is static, so all tiles share it.
		dx = cam.rect.x - mp.x;
		dy = cam.rect.y - mp.y;
		// The grabbed camera draws at depth dd, above released cameras, which sit at dd - 1.
		cam.depth = dd;
	}

	public void OnMouseDrag()
	{
		if (flag)
			return;
		mp = Input.mousePosition; 
		mp.x = dx + mp.x / Screen.width;
		mp.y = dy + mp.y / Screen.height;
		cam.rect = new Rect (mp.x, mp.y, cam.rect.width, cam.rect.height);
	}

	public void OnMouseUp()
	{
		// A released camera drops to depth dd - 1, still ordered by release, and dd grows by 0.01
		// for the next grab.
		cam.depth = -1f + dd;
		dd+=0.01f;
		// mp now holds the rect origin from the last drag, or the normalized pointer position if
		// there was no drag.
		if (MyConst.dist (myPlace, mp) < 0.04f) 
		{
			// A snapped tile goes to depth -2, below every moved camera, and its collider is
			// disabled so it takes no further input.
			cam.depth = -2f;
			cam.rect = new Rect (myPlace.x, myPlace.y, cam.rect.width, cam.rect.height);
			flag = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			FindObjectOfType<w77ascr> ().check ();
		}		
	}


}
