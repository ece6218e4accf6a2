/*
 * Runs a pause panel. Enabling it freezes time, except on level 35, and slides pauseBlock down by
 * 280 units. resumeGame restores time and slides the panel back up, then deactivates this object.
 * clkMenu shows a wait prefab loaded from Resources and loads scene 1, and the other buttons only
 * play the click sound through worldScr on _Scriptor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pauseScr : MonoBehaviour
{
	public GameObject pauseBlock;
	RectTransform rt;
	bool isStart, isFinish;
	float startPos;
	GameObject canv;
	GameObject waitplz;

	float speed = 20f;
	// Use this for initialization
	void Awake ()
	{
		waitplz = Resources.Load ("wait") as GameObject;
		canv = GameObject.Find ("Canvas");
	}

	void Start ()
	{
		isStart = true;
		rt = pauseBlock.GetComponent<RectTransform> ();
		startPos = rt.localPosition.y;
	}

	void OnEnable ()
	{
		// Each enable restarts the slide down, because the panel is deactivated after every
		// resume.
		isStart = true;
		if (MyConst.nowLevel != 35)
			Time.timeScale = 0;
	}

	void Update ()
	{
		if (isStart) {
			// The slide moves a fixed amount per frame and ignores the time scale, so it runs
			// while time is frozen. At 20 units a frame, the 280-unit drop takes 14 frames.
			if (rt.localPosition.y > startPos - 280) {
				rt.localPosition = new Vector3 (0, rt.localPosition.y - speed, 0);
			} else {
				rt.localPosition = new Vector3 (0, startPos - 280f, 0);
				isStart = false;

			}
		}
		if (isFinish) {
			if (rt.localPosition.y < startPos) {
				rt.localPosition = new Vector3 (0, rt.localPosition.y + speed, 0);
			} else {
				rt.localPosition = new Vector3 (0, startPos, 0);
				isFinish = false;
				// Time resumes only once the panel is fully back at startPos.
				gameObject.SetActive (false);
				Time.timeScale = 1;
			}
		}
	}

	public void clkMenu ()
	{
		GameObject.Find ("_Scriptor").GetComponent<worldScr> ().playSound ();
		GameObject tmp = Instantiate (waitplz);
		tmp.transform.parent = canv.transform;
		tmp.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
		// The time scale persists across scene loads, so it is reset before loading; otherwise the
		// next scene would start frozen.
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}

	public void clkSound ()
	{
		GameObject.Find ("_Scriptor").GetComponent<worldScr> ().playSound ();
	}

	public void clkMusic ()
	{
		GameObject.Find ("_Scriptor").GetComponent<worldScr> ().playSound ();
	}

	public void resumeGame ()
	{
		// Time restarts at once so play resumes while the panel slides away.
		Time.timeScale = 1;
		GameObject.Find ("_Scriptor").GetComponent<worldScr> ().playSound ();
		isFinish = true;
	}
}
