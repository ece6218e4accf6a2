/*
 * Sets up the app at launch, then loads scene 1. With no saved "lang", it uses the device language
 * if supported and English otherwise. Sound and music flags are read from saved settings, the
 * language manager is kept across scenes, the frame rate is set to 60 and the screen is kept
 * awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class starterScr : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		if (PlayerPrefs.GetString ("lang", "none").Equals ("none")) {
			SmartCultureInfo systemLanguage = LanguageManager.Instance.GetDeviceCultureIfSupported();
			if(systemLanguage != null)
			{
				LanguageManager.Instance.ChangeLanguage(systemLanguage);
			}
			else
			{
				LanguageManager.Instance.ChangeLanguage("en");
			}
			MyConst.lang = LanguageManager.Instance.CurrentlyLoadedCulture.languageCode;
		} else {
			LanguageManager.Instance.ChangeLanguage (PlayerPrefs.GetString ("lang", "en"));
			MyConst.lang = LanguageManager.Instance.CurrentlyLoadedCulture.languageCode;
		}
		// Missing keys default to 1, so sound and music start on.
		MyConst.sound = PlayerPrefs.GetInt ("sound", 1) == 1;
		MyConst.music = PlayerPrefs.GetInt ("music", 1) == 1;

		SmartLocalization.LanguageManager.SetDontDestroyOnLoad ();

	
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start(){
		// Loading the scene in Start lets every Awake setup finish first.
		SceneManager.LoadScene (1);
	}
}
