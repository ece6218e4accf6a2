/*
 * While the left mouse button or a touch is held, this sets the body's velocity to speed along the
 * angle that MyConst.getAngle returns for this object's position and the pointer's world position.
 * On release the last velocity is left as it was.
 */
using UnityEngine;

public class w10scr : MonoBehaviour {
	private Rigidbody2D rb;
	private Transform tr;
	private Vector2 spd;
	public float speed = 6f;
	
	private Vector3 vec1;
	private Vector3 vec2;
	
	private bool flag =false;
	private float alp;
	
	
	void Awake () {
		tr = transform;
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton (0)) {
			vec2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			vec1 = tr.position;
			alp = MyConst.getAngle(vec1, vec2, 0);
			
			alp *= Mathf.Deg2Rad;
			spd.x = Mathf.Cos(alp) * speed;
			// The sine is negated, so the angle's y runs opposite to world y; with speed 6 and an
			// angle of 90 degrees, the velocity is (0, -6).
			spd.y = -Mathf.Sin(alp) * speed;
			rb.velocity = spd;
		}
	}
}
