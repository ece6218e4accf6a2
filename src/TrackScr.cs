using UnityEngine;

public class TrackScr : MonoBehaviour
{
	public Transform target;
	public Vector3 delay;
	Transform tr;
	void Awake ()
	{
		tr = transform;
	}

	void Start ()
	{
	
	}
	//Update is called once per frame
	void Update ()
	{
		// Copies position plus offset every frame, with no clamping.
		tr.position = target.position + delay;
	}
}
