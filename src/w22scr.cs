using UnityEngine;

public class w22scr : MonoBehaviour {
	public PlayerScr ps;
	public ConstantForce2D cf;
	private bool flag = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Each click toggles between state 1 with upward force 40 and state 0 with no force.
	/// </summary>
	public void click () {
		flag = !flag;
		if (flag) {
			ps.change_state(1);
			cf.force = new Vector2(0f, 40f);
		} else {
			cf.force = new Vector2(0f, 0f);
			ps.change_state(0);
		}
	}
}
