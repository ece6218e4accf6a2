/*
 * A placed trigger that fires one worldScr action chosen by mode (0 jump, 1 left, 2 right) and
 * then destroys itself. It fires only once active, which w79scr sets on placement, and while flag
 * shows a Player-tagged collider inside it.
 */
using UnityEngine;

public class w79ascr : MonoBehaviour {

	public int mode;
	public bool active, flag;

	void Start () 
	{
	
	}

	void Update () 
	{
		if (active && flag)
		{
			if (mode == 0)
				worldScr.instance.downUp ();
			if (mode == 1)
				worldScr.instance.downLeft ();
			if (mode == 2)
				worldScr.instance.downRight ();
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player")
			flag = true;
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.tag == "Player")
			flag = false;
	}
}
