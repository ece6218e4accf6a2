/*
 * Turns a held mouse button or a single touch into player moves through worldScr. Each 20-pixel
 * rise above the reference height jumps and raises that reference, so a long upward drag jumps
 * repeatedly. A horizontal offset of more than 10 pixels from the press point moves left or right;
 * anything else, or releasing, stops.
 */
using UnityEngine;


public class w78scr : MonoBehaviour {

	Vector3 mp, op;

	float dy=20f;
	float dx = 10f;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		if (Input.GetMouseButtonDown (0))
			op = Input.mousePosition;
		
		if (Input.GetMouseButton (0)) 	
		{
			mp = Input.mousePosition;			
			if (mp.y > op.y + dy) 
			{
				worldScr.instance.downUp ();
				op.y = mp.y;
			}
			if (mp.x > op.x + dx) 
				worldScr.instance.downRight ();
			else if (mp.x < op.x - dx) 
				worldScr.instance.downLeft ();
			else
				worldScr.instance.upLeft ();
		}
		if (Input.GetMouseButtonUp (0))
			worldScr.instance.upLeft ();
	}
}
