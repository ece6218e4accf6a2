using UnityEngine;

public class DoorScr : DoSmthOnScr
{
	Transform tr;
	int state = 0;
	//0 - стоим
	//1 - закрываем
	//2 - открываемся
	public bool revert;
	public bool startOpen;
	public bool canUndo;
	Vector3 startScale;
	bool isOpen;
	float speed = 0.04f;
	// Use this for initialization
	void Awake ()
	{
		tr = transform;
		// revert and startOpen both start at y scale 0; startScale keeps that for refresh.
		if (revert)
			tr.localScale = new Vector3 (1, 0, 1);
		
		if (startOpen) {
			isOpen = true;
			tr.localScale = new Vector3 (1, 0, 1);
		}
			
		startScale = tr.localScale;
	}

	void Start ()
	{
		
		// A full 0 to 1 change takes 25 fixed steps at 0.04, about 7 at 0.15.
		if (worldScr.instance.level == 73)
			speed = 0.15f;
	}
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (state == 1) {
			tr.localScale = Vector3.MoveTowards (tr.localScale, new Vector3 (1, 0, 1), speed);
			// The exact compare holds because MoveTowards lands exactly on the target.
			if (tr.localScale.y == 0)
				state = 0;
		}
		if (state == 2) {
			tr.localScale = Vector3.MoveTowards (tr.localScale, new Vector3 (1, 1, 1), speed);
			if (tr.localScale.y == 1)
				state = 0;
		}
	}

	public void refresh ()
	{
		state = 0;
		tr.localScale = startScale;
		isOpen = false;
	}

	public override void doThis (int id = 0)
	{
		// Repeated triggers do nothing until undoThis or refresh clears isOpen.
		if (isOpen)
			return;
		isOpen = true;
		if (MyConst.sound)
			GetComponent<AudioSource> ().Play ();
		if (!revert)
			state = 1;
		else
			state = 2;
	}

	public override void undoThis (int id)
	{
		// undoThis scales back the other way from doThis: toward y 1, or toward y 0 for revert.
		if (canUndo) {
			isOpen = false;
			state = revert ? 1 : 2;
		}

	}
}
