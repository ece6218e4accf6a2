using UnityEngine;

public class CameraFollowScr : MonoBehaviour
{
	public Transform target;
	Transform tr;
	public Vector3 minMaxX, minMaxY, delay;
	Vector3 vec;
	// Use this for initialization
	void Awake ()
	{
		tr = transform;
	}

	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		vec = target.position;
		vec.x += delay.x;
		vec.y += delay.y;
		// z is forced to -10; clamping comes after the offset, so delay cannot pass the limits.
		vec.z = -10;
		vec.x = Mathf.Clamp (vec.x, minMaxX.x, minMaxX.y);
		vec.y = Mathf.Clamp (vec.y, minMaxY.x, minMaxY.y);
		tr.position = vec;
	}
}
