/*
 * Counts pieces reported through check and activates go1 to go3 and flesh on the sixteenth call.
 * Separately, it activates end the first time the player passes x = 10.
 */
using UnityEngine;

public class w77ascr : MonoBehaviour {

	public w77scr[] mass;
	public GameObject go1;
	public GameObject go2;
	public GameObject go3;
	public GameObject flesh;
	public GameObject end;

	int i;
	bool flag;
	void Awake () 
	{
		// Fills mass with every w77scr in the scene when it wakes.
		mass = FindObjectsOfType<w77scr> ();
	}

	public void check()
	{
		i++;
		if (i >= 16) 
		{
			go1.SetActive (true);
			go2.SetActive (true);
			go3.SetActive (true);
			flesh.SetActive (true);
		}
	}
	
	void Update () 
	{
		// flag keeps the end check from repeating once it has fired.
		if(!flag)
			if (worldScr.instance.ps.transform.position.x > 10f) 
			{
				flag = true;
				end.SetActive (true);
			}
	}
}
