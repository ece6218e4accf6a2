/*
 * Fades a drawn line body over the last second of a ten-second life and then destroys it. Start
 * takes a sprite from child 0 and the line from child 1, plus a second sprite from child 2 when
 * there are more than two children.
 */
using UnityEngine;

public class w75ascr : MonoBehaviour {

	SpriteRenderer sr1;
	SpriteRenderer sr2;
	LineRenderer lr;

	float time=10;

	void Start () 
	{
			if(transform.childCount >2)
			{
				sr1 = transform.GetChild (0).GetComponent<SpriteRenderer> ();
				lr = transform.GetChild (1).GetComponent<LineRenderer> ();
				sr2=transform.GetChild (2).GetComponent<SpriteRenderer> ();
			}
			else
			{
				sr1 = transform.GetChild (0).GetComponent<SpriteRenderer> ();
				lr = transform.GetChild (1).GetComponent<LineRenderer> ();
			}

	}
	
	void Update () 
	{
		time -= Time.deltaTime;
		if(time<1f)
		{
			// The remaining time is used as alpha, so 0.4 s left gives 40% opacity; the object is
			// destroyed once the time drops below zero.
			sr1.color = new Color (1, 1, 1, time);
			lr.startColor = new Color(1, 1, 1, time);
			lr.endColor = new Color(1, 1, 1, time);
			if(sr2 != null)
				sr2.color = new Color (1, 1, 1, time);
			if (time < 0f)
				Destroy (gameObject);
		}
	}
}
