using UnityEngine;

public class w31scr : MonoBehaviour {
	private ConstantForce2D cf;
	private PlayerScr ps;

	// Use this for initialization
	void Start () {
		ps = transform.GetComponent<PlayerScr> ();
		cf = transform.GetComponent<ConstantForce2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// While grounded, a switchState result of 0 clears the force; any other result pushes up
		// with 40.
		if (ps.isGrounded) {
			if (ps.switchState() == 0) {
				cf.force = new Vector2(0f, 0f);
			} else {
				cf.force = new Vector2(0f, 40f);
			}
		}
	}
}
