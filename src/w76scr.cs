/*
 * Polls AndBri's Bluetooth state every 0.8 s and calls DoorScr.doThis(0) once it differs from the
 * state read at Start, after which polling stops.
 */
using UnityEngine;


public class w76scr : MonoBehaviour {

	bool flag;
	void Start () 
	{
		flag = AndBri.instance.isBluetooth ();
		check ();
	}

	void check()
	{
		if (flag == AndBri.instance.isBluetooth())
			Invoke ("check", 0.8f);
		else
			FindObjectOfType<DoorScr> ().doThis (0);
	}
	
	void Update () 
	{
	
	}
}
