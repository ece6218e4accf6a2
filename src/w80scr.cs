/*
 * Reports hero contact to worldScr.die, with mode 0 after clk has cleared flag and mode 1
 * otherwise. On the third contact since the last refresh it calls DoorScr.doThis(0). On level 77,
 * worldScr.die with mode 0 calls refresh, which resets the counter.
 */
using UnityEngine;

public class w80scr : MonoBehaviour {

	public bool flag=true;
	int i=0;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

	public void clk()
	{
		flag = false;
	}

	public void refresh()
	{
		i = 0;
		flag = true;
	}

	public void check()
	{
		i++;
		if (i >= 3)
			FindObjectOfType<DoorScr> ().doThis (0);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "hero") 
		{
			if (!flag)
				worldScr.instance.die (0);
			else
				worldScr.instance.die (1);
			check ();
		}
	}
}
