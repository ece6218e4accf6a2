using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
	public Sprite On, Off;
	public bool isSound;
	/// <summary>
	/// shown mirrors the sprite, 1 On and 0 Off; starting at 1, OnEnable swaps only when the setting
	/// differs.
	/// </summary>
	int shown = 1;
	public AudioSource sClick;
	void OnEnable ()
	{
		if (isSound) {
			if (MyConst.sound && shown != 1) {
				GetComponent<Image> ().sprite = On;
				shown = 1;
			}
			//so we dont need a touch to update img
			if (!MyConst.sound && shown != 0) {
				GetComponent<Image> ().sprite = Off;
				shown = 0;
			}
		} else {
			if (MyConst.music && shown != 1) {
				GetComponent<Image> ().sprite = On;
				shown = 1;
			}
			//so we dont need a touch to update img
			if (!MyConst.music && shown != 0) {
				GetComponent<Image> ().sprite = Off;
				shown = 0;
			}
		}
		

		
	}

	void Start ()
	{
		// Falls back to the AudioSource on "buttonUI (1)" when none is assigned.
		if (sClick == null)
			sClick = GameObject.Find ("buttonUI (1)").GetComponent<AudioSource> ();
	}

	public void click ()
	{
		if (shown == 1) {
			// The click plays only when switching off, so turning a setting on is silent.
			sClick.Play ();
			shown = 0;
			if (isSound) {
				MyConst.sound = false;
				// Stored as 0 or 1 under "sound" or "music".
				PlayerPrefs.SetInt ("sound", 0);
			} else {
				MyConst.music = false;
				PlayerPrefs.SetInt ("music", 0);
				MusicScr.instance.pause ();
			}

			GetComponent<Image> ().sprite = Off;
		} else {
			shown = 1;
			GetComponent<Image> ().sprite = On;
			if (isSound) {
				MyConst.sound = true;
				PlayerPrefs.SetInt ("sound", 1);
			} else {
				MyConst.music = true;
				PlayerPrefs.SetInt ("music", 1);
				MusicScr.instance.continuePlay ();
			}
		}
	}
}
