/*
 * Each public call schedules the matching worldScr move after ping seconds, using Invoke with a
 * method name. The names dLi, uLi, dUi, uRi and dRi must match those strings.
 */
using UnityEngine;

public class w34scr : MonoBehaviour {
	public float ping = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void dL () {
		// Calls are neither cancelled nor merged, so two quick calls run the move twice.
		Invoke ("dLi", ping);
	}

	public void uL () {
		Invoke ("uLi", ping);
	}

	public void dU () {
		Invoke ("dUi", ping);
	}
	
	public void uR () {
		Invoke ("uRi", ping);
	}

	public void dR () {
		Invoke ("dRi", ping);
	}

	public void dLi () {
		worldScr.instance.downLeft ();
	}
	
	public void uLi () {
		worldScr.instance.upLeft ();
	}
	
	public void dUi () {
		worldScr.instance.downUp ();
	}
	
	public void uRi () {
		worldScr.instance.upRight ();
	}
	
	public void dRi () {
		worldScr.instance.downRight ();
	}
}
