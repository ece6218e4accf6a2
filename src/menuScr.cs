/*
 * Runs the main menu. Awake marks play as outside a level, shows the start button on a fresh save,
 * starts menu music, shows extra panels when the current level is 42 or 48, and sets up ads unless
 * "noads" is saved. Click handlers switch the active panel and set isMenu, so Escape quits from
 * the main menu and otherwise goes back through clkBack. They also cycle the language, reset
 * progress and open external pages.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.SceneManagement;

public class menuScr : MonoBehaviour {

	public AudioSource sclick;

	public buttonAnim bastart,balevel,baopt,bacont;
	public GameObject menu,options,level,donate,sureAsk,world1,world2,gameUI,lvl48;
	public AudioSource openDoorSound;

	public bool isMenu=true;

	// Use this for initialization
	void Awake () {
		MyConst.isGame = false;
		isMenu = true;

		// Only a save still at level 1 switches to the start button; otherwise both buttons keep
		// their scene setup.
		if (PlayerPrefs.GetInt ("level", 1) == 1) {
			bastart.gameObject.SetActive (true);
			bacont.gameObject.SetActive (false);
		}

		if (MusicScr.instance != null) {
			MusicScr.instance.playMenu ();
		}

		if (MyConst.nowLevel == 42) {
			gameUI.SetActive (true);
			world1.SetActive (false);
			world2.SetActive (true);
		}


		if (MyConst.nowLevel == 48) {
			
			lvl48.SetActive (true);
		}

		// clkBye sets "noads", which skips ad setup on later loads.
		if (PlayerPrefs.GetInt ("noads", 0) == 1)
			return;

		string appId = "YOUR_ADMOB_APP_ID";
		GoogleMobileAds.Api.MobileAds.Initialize(appId);
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (isMenu) {
				Application.Quit ();
			} else
				clkBack ();
		}
	}

	public void playSound(int sid){
		// Only id 0 plays a sound; any other id does nothing.
		if (sid == 0)
			sclick.Play ();
	}

	public void clkStart(){
		if (MyConst.sound) {
			playSound (0);
		}

		// A nowLevel of 0 resumes from the saved level; level 3 then loads scene 4.
		if (MyConst.nowLevel == 0)
			MyConst.nowLevel = PlayerPrefs.GetInt ("level", 1);
		print(AndBri.instance.isBluetooth ());
		SceneManager.LoadScene (MyConst.nowLevel+1);
	}

	public void clkLevel(){
		if (MyConst.nowLevel == 42) {
			gameUI.SetActive (true);
		}
		
		if (MyConst.sound) {
			playSound (0);
		}
		isMenu = false;
		menu.SetActive (false);
		level.SetActive (true);

	}
	public void clkOptions(){
		if (MyConst.nowLevel == 42) {
			gameUI.SetActive (true);
		}
		if (MyConst.sound) {
			playSound (0);
		}
		menu.SetActive (false);
		options.SetActive (true);
		isMenu = false;
	}

	public void clkDonate(){
		if (MyConst.sound) {
			playSound (0);
		}
		menu.SetActive (false);
		donate.SetActive (true);
		isMenu = false;
	}
	public void clkBack() {
		if (MyConst.sound) {
			playSound (0);
		}
		donate.SetActive (false);
		level.SetActive (false);
		options.SetActive (false);
		menu.SetActive (true);
		if (MyConst.nowLevel == 42) {
			gameUI.SetActive (true);
		}
		isMenu = true;
	}
	public void clkLvl48(){
		w48scr.state = 1;
		if (MyConst.sound) {
			openDoorSound.Play ();
		}
	}
	public void openDoor(){
		if (MyConst.sound) {
			openDoorSound.Play ();
		} 
	}

	public void clkLang(){
		if (MyConst.sound) {
			playSound (0);
		}
		// Cycles en to ru to es and back to en; any other code goes to en.
		if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "en") {
			LanguageManager.Instance.ChangeLanguage ("ru");
		}
		else if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ru") {
			LanguageManager.Instance.ChangeLanguage ("es");
		} else {
			LanguageManager.Instance.ChangeLanguage ("en");
		}
		MyConst.lang = LanguageManager.Instance.CurrentlyLoadedCulture.languageCode;
		// Saved so starterScr restores this language on the next launch.
		PlayerPrefs.SetString ("lang", MyConst.lang);

		// Each LocUITextScr and menu button is refreshed here to show the new language;
		// FindObjectsOfType returns only active objects.
		LocUITextScr[] ss = FindObjectsOfType<LocUITextScr> ();
		foreach (LocUITextScr s in ss)
			s.refresh ();

		bastart.refresh ();
		bacont.refresh ();
		balevel.refresh ();
		baopt.refresh ();

	}

	public void clkErase(){
		sureAsk.SetActive (true);
	}

	public void clkYesSure(){
		// Resetting "level" to 1 locks every level button except the first the next time it is
		// enabled.
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.SetInt ("ask", 0);
		MyConst.nowLevel = 1;
		sureAsk.SetActive (false);
		// Closes the open panels and returns to the main menu.
		clkBack ();
	}

	public void clkNoSure(){
		sureAsk.SetActive (false);
	}

	public void clkRateMe(){
		if (MyConst.sound) {
			playSound (0);
		}
		Application.OpenURL ("http://play.google.com/store/apps/details?id=ru.mivonor.game.android");
	}

	public void clkNextPart(){
		Application.OpenURL ("http://play.google.com/store/apps/details?id=ru.mivonor.thatlevelagain2.android");
	}
	public void clkBye(){
		PlayerPrefs.SetInt ("noads", 1);
	}

}
