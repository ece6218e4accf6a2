/*
 * Fills a TextMesh or UI Text on this object with localized strings from SmartLocalization's
 * LanguageManager. Awake chooses the key, deriving it from the current level if needed, and writes
 * the text once. setText either replaces the text at once or queues keys that invTxt shows after
 * delays, and clear empties a TextMesh.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;

public class LocTextScr : MonoBehaviour
{
	public string key;
	List<string> queue = new List<string> ();
	int ind;
	public bool lvlText;
	public int SortLayer = 10;

	void Awake ()
	{
		Renderer r = gameObject.GetComponent<Renderer> ();
		// Level texts choose their key by position: on level 5, an object left of x -10 uses
		// text_4, and any other object uses text_5. On level 1 the left object keeps its inspector
		// key.
		if (lvlText) {
			if (transform.position.x < -10) {
				if (worldScr.instance.level > 1)
					key = "text_" + (worldScr.instance.level - 1).ToString ();
			} else {
				key = "text_" + worldScr.instance.level.ToString ();
			}
		}

		// The key "0" and keys with no translation leave the component untouched, including its
		// sorting order.
		if (key == "0")
			return;

		if (LanguageManager.Instance.GetTextValue (key) == null)
			return;

		if (r != null)
			r.sortingOrder = SortLayer;

		if (GetComponent<TextMesh> () != null) {
			if (lvlText) {
				if (transform.position.x < -10) {
					GetComponent<TextMesh> ().text = (worldScr.instance.level - 1).ToString () + ". " + LanguageManager.Instance.GetTextValue (key);
				} else
					GetComponent<TextMesh> ().text = worldScr.instance.level.ToString () + ". " + LanguageManager.Instance.GetTextValue (key);
			} else
				GetComponent<TextMesh> ().text = LanguageManager.Instance.GetTextValue (key);
		} else {
			GetComponent<Text> ().text = LanguageManager.Instance.GetTextValue (key);
		}
	}

	void Update ()
	{
	
	}

	public void setText (string new_key)
	{
		// An immediate setText cancels pending timed texts and empties the queue, so the next
		// timed call starts again at index 0.
		if (IsInvoking ("invTxt")) {
			queue.Clear ();
			ind = 0;
			CancelInvoke ("invTxt");
		}

		if (GetComponent<TextMesh> () != null) {
			GetComponent<TextMesh> ().text = LanguageManager.Instance.GetTextValue (new_key);
		} else {

			GetComponent<Text> ().text = LanguageManager.Instance.GetTextValue (new_key);
		}
	}

	public TextMesh getTM ()
	{
		return GetComponent<TextMesh> ();
	}

	/// <summary>
	/// Each call appends its key and schedules one invTxt, and invTxt shows keys in queue order
	/// whatever their delay. For example, setText(a,3) followed by setText(b,1) shows a after 1s
	/// and b after 3s.
	/// </summary>
	public void setText (string new_key, float showTime)
	{
		queue.Add (new_key);
		Invoke ("invTxt", showTime);
	}

	public void clear ()
	{
		GetComponent<TextMesh> ().text = string.Empty;
	}

	public void clear (float clearTime)
	{
		Invoke ("clear", clearTime);
	}

	public void invTxt ()
	{

		if (GetComponent<TextMesh> () != null) {
			GetComponent<TextMesh> ().text = LanguageManager.Instance.GetTextValue (queue [ind]);
		} else {

			GetComponent<Text> ().text = LanguageManager.Instance.GetTextValue (queue [ind]);
		}
		// The index only advances; the queue is reset only by the immediate setText.
		ind++;
	}

}
