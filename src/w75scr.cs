/*
 * Lets the player draw physical lines with one finger. A touch that starts away from the notPaint
 * layers spawns a line body with a start ball. Each move longer than minLineLength adds a
 * LineRenderer point and circle colliders along the new segment. The stroke ends when the finger
 * lifts, when it touches a notPaint collider, or when a frame takes longer than 0.25 s. Ending
 * frees the Rigidbody2D, adds a final point, adds an end ball when more than two points exist, and
 * attaches w75ascr so the body fades out. count is the number of points placed so far, and lastPos
 * is the last of them.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class w75scr : MonoBehaviour {

	/// <summary>
	/// Layers where a stroke cannot start; touching one during a stroke ends it.
	/// </summary>
	public LayerMask notPaint;
	public GameObject lineBody;
	public GameObject line;
	public GameObject boll;

	int count = 0;
	int ris_pos = 0;

	GameObject newLineBody;
	GameObject linePart;
	LineRenderer lr;
	bool startTouch, createOne, createDot;
	Vector3 dotPos = Vector3.zero;
	Vector3 lastPos = Vector3.zero;
	Vector2 mPos = Vector2.zero, pointPos = Vector2.zero;
	Vector2 [] pathForPc2d = new Vector2[]{Vector2.zero,Vector2.zero,Vector2.zero,Vector2.zero};
	PolygonCollider2D pc2d;
	float dx, dy, dist, timer;

	public float maxLength = 10;
	public float minLineLength = 0.3f;

	/// <summary>
	/// Collects every finished line body.
	/// </summary>
	List<GameObject> gos = new List<GameObject>();
	
	void Start () 
	{
	}
	
	void Update () 
	{
		// Frames with no finger on the screen are skipped.
		if (Input.touchCount == 0)
			return;
		Touch touch=Input.GetTouch (0);

		mPos = Camera.main.ScreenToWorldPoint (touch.position);
		// Probes a 0.2-unit circle around the touch for notPaint colliders.
		Collider2D c = Physics2D.OverlapCircle(mPos, 0.2f, notPaint);

		// At this point dotPos still holds the previous frame's touch, because it is only updated
		// below. A stroke that runs into notPaint therefore ends where the finger was last outside
		// it.
		if (startTouch && null != c) {
			newLineBody.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			startTouch = false;
			lr.positionCount = count + 1;
			lr.SetPosition (count, dotPos);
			lastPos.x = dotPos.x;
			lastPos.y = dotPos.y;
			count++;
			// After the increment, count > 2 means the stroke has at least one point between its
			// start and end; only then does it get a second ball.
			if (count > 2) {
				Instantiate (boll, dotPos, Quaternion.identity).transform.parent = newLineBody.transform;
			}
			newLineBody.AddComponent<w75ascr> ();
			gos.Add (newLineBody);
			startTouch = false;
		}			

		dotPos.x=mPos.x;
		dotPos.y=mPos.y;
		dotPos.z = 0;

		// A stalled frame ends the active stroke at the current touch and skips the rest of
		// Update, so no segment is added across the gap.
		if (Time.deltaTime > 0.25f) 
		{
			if (startTouch) {
				newLineBody.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
				startTouch = false;
				lr.positionCount = count + 1;
				lr.SetPosition (count, dotPos);
				lastPos.x = dotPos.x;
				lastPos.y = dotPos.y;
				count++;
				if (count > 2) {
					Instantiate (boll, dotPos, Quaternion.identity).transform.parent = newLineBody.transform;
				}
				newLineBody.AddComponent<w75ascr> ();
				gos.Add (newLineBody);
			}			
			startTouch = false;	
			return;
		}

		// A new stroke can begin only outside notPaint. It resets count to 1, with the start point
		// as both the first LineRenderer position and lastPos.
		if (touch.phase == TouchPhase.Began && null == c) 
		{
			timer = 0;
			newLineBody = Instantiate (lineBody);
			Instantiate (boll, dotPos, Quaternion.identity).transform.parent = newLineBody.transform;
			linePart = Instantiate (line, Vector3.zero, Quaternion.identity);
			linePart.transform.parent = newLineBody.transform;
			pc2d = linePart.GetComponent<PolygonCollider2D>();
			lr = linePart.GetComponent<LineRenderer> ();
			startTouch = true;
			lr.SetVertexCount (1);
			lr.SetPosition (0, dotPos);
			count = 1;
			lastPos.x = dotPos.x;
			lastPos.y = dotPos.y;
		}
		
		// Lifting the finger ends the stroke at the current touch position.
		if (startTouch && touch.phase == TouchPhase.Ended) {
			newLineBody.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			startTouch = false;
			lr.positionCount = count + 1;
			lr.SetPosition (count, dotPos);
			lastPos.x = dotPos.x;
			lastPos.y = dotPos.y;
			count++;
			if (count > 2) {
				Instantiate (boll, dotPos, Quaternion.identity).transform.parent = newLineBody.transform;
			}

			newLineBody.AddComponent<w75ascr> ();

			gos.Add (newLineBody);
		}

		if (startTouch) {
			timer += Time.deltaTime;
			dist = MyConst.dist (lastPos, dotPos);
			// Movements shorter than minLineLength are ignored, so lastPos only advances by steps
			// longer than 0.3 units with the default value.
			if (dist > minLineLength) {
				
				lr.SetVertexCount (count + 1);
				lr.SetPosition (count, dotPos);
				dy = lastPos.y - dotPos.y;
				dx = lastPos.x - dotPos.x;
				// Example with minLineLength = 0.3 and dist = 1.0: colliderCount is 3, so
				// colliders go at lastPos and one and two thirds of the way toward dotPos. The
				// next segment's i = 0 covers the new point. A step of 0.3 to 0.6 units gets a
				// single collider at dotPos.
				int colliderCount = (int)(dist / minLineLength);

				if (colliderCount >= 2) {
					for (int i = 0; i < colliderCount; i++) {
						newLineBody.AddComponent<CircleCollider2D> ().radius = 0.2f;
						// The last entry of GetComponents is the collider that was just added.
						newLineBody.GetComponents<CircleCollider2D> () [(newLineBody.GetComponents<CircleCollider2D> ().Length - 1)].offset = new Vector2 (lastPos.x - dx * i / colliderCount, lastPos.y - dy * i / colliderCount);
					}					
				} else {
					newLineBody.AddComponent<CircleCollider2D> ().radius = 0.2f;
					newLineBody.GetComponents<CircleCollider2D> () [(newLineBody.GetComponents<CircleCollider2D> ().Length - 1)].offset = new Vector2 (dotPos.x, dotPos.y);
				}
				lastPos.x = dotPos.x;
				lastPos.y = dotPos.y;
				count++;
			}
		}
	}
}
