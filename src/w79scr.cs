/*
 * Spawns one of three trigger prefabs from a button press, makes it follow the pointer while the
 * button is held, and places it on release. Each public down method spawns through CreateOne and
 * hides its own button. On release all three buttons reappear and the placed object's w79ascr is
 * armed.
 */
using UnityEngine;

public class w79scr : MonoBehaviour {

	public GameObject gol, gor, gou, bl, br, bu;
	bool flag;
	Transform tr;
	Vector3 vec, mp;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		if (flag) 
		{
			// The pointer is converted to world space with z forced to 0 so the object stays in
			// the 2D plane.
			mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			mp.z = 0;
			if (Input.GetMouseButton (0))
				tr.position = mp;			
			if (Input.GetMouseButtonUp (0)) 
			{
				flag = false;
				bl.SetActive (true);
				br.SetActive (true);
				bu.SetActive (true);
				tr.gameObject.GetComponent<w79ascr> ().active = true;
			}
		}
	}

	public void downLeft()
	{
		CreateOne (1);
		bl.SetActive (false);
	}

	public void downRight()
	{
		CreateOne (2);
		br.SetActive (false);
	}

	public void downUp()
	{
		CreateOne (0);
		bu.SetActive (false);
	}

	/// <summary>
	/// Setting flag starts pointer following in Update. An id outside 0 to 2 keeps tr from the
	/// previous call.
	/// </summary>
	public void CreateOne(int id)
	{
		flag = true;
		if (id == 0)
			tr = Instantiate (gou).transform;
		if (id == 1)
			tr = Instantiate (gol).transform;
		if (id == 2)
			tr = Instantiate (gor).transform;
	}

}
