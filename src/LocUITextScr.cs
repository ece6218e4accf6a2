/*
 * Sets this object's UI Text to the localized string for key in Awake, and refresh repeats the
 * lookup.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LocUITextScr : MonoBehaviour
{
	public string key;

	void Awake ()
	{
		GetComponent<Text> ().text = LanguageManager.Instance.GetTextValue (key);
	}

	public void refresh ()
	{
		GetComponent<Text> ().text = LanguageManager.Instance.GetTextValue (key);
	}
}
