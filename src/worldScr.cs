/*
 * Runs one level as a singleton. It routes UI input to the player, handles death, hints, skipping
 * and advancing, and drives three ad networks. Awake sets instance, records progress and places
 * the camera. Start stores the respawn point and, unless "noads" is 1, configures AdColony and
 * loads ads. die resets the player and level objects. goNext saves the corpse for the next scene
 * and shows an interstitial every few levels. The hint flow asks once, plays a rewarded ad, or
 * shows the answer directly.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using SmartLocalization;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using AdColony;
using System;

public class worldScr : MonoBehaviour {
	
	public int level;

	/// <summary>
	/// Each level's Awake overwrites this, and other scripts reach the player and sounds through
	/// it.
	/// </summary>
	public static worldScr instance;

	public AudioSource sClick, sJump, sDie;
	public PlayerScr ps;
	Vector3 restartPosition, restartKeyPos;
	public GameObject corpse, pause, ask, help, skipButton, secondCorpse;
	public int isRefresh;
	bool dieFlag;
	public Transform ct;

	 bool IsAdInitialized;
    bool IsAdAvailable;
    AdColony.InterstitialAd _ad;
    AdColony.InterstitialAd _ad2;
    bool asked;

    public bool notMoveCam;
    public bool superflag;
    bool folowCam;
    bool nextflag;

    public Text helpText;
    bool iasked;

    string ACappID = "YOUR_ADCOLONY_APP_ID";
    string zone1ForAndr = "YOUR_ADCOLONY_ZONE_ID_1";
    string zone2ForAndr = "YOUR_ADCOLONY_ZONE_ID_2";

	private GoogleMobileAds.Api.InterstitialAd interstitial;
	RewardBasedVideoAd rewardBasedVideo;
	Action<AdColony.InterstitialAd> adReceived;
	Action<string, bool, string, int> adRewarded;

	void Awake () 
	{
		instance = this;
		Time.timeScale = 1;
		if(MusicScr.instance!=null)
			MusicScr.instance.playGame ();
		// goNext saves the corpse shifted 20 units left, so a corpse that lay left of x = 10
		// reappears on the screen the camera slides in from.
		if (MyConst.corpse_pos.x < -10f) {
			secondCorpse.transform.position = MyConst.corpse_pos;
		}
		MyConst.nowLevel = level;
		// The first game scene puts the camera at 0 right away. Later scenes start it at x = -20,
		// and Update slides it to 0 at 0.5 units per frame, which takes 40 frames.
		if (notMoveCam) 
		{
			if (!MyConst.isGame) {
				ct.position = new Vector3 (0, 0, -10);
				MyConst.isGame = true;
				folowCam = true;
			} else 
			{
				ct.position = new Vector3 (-20, 0, -10);
			}
		}

		if (superflag) {
			ct.position = new Vector3 (0, 0, -10);
		}

		// Only raises the stored highest level; it is never lowered.
		if (PlayerPrefs.GetInt ("level", 1) < level)
			PlayerPrefs.SetInt ("level", level);

		// With "noads" set to 1, the rewarded video is neither subscribed nor loaded.
		if (PlayerPrefs.GetInt ("noads", 0) == 1)
			return;
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		RequestRewardBasedVideo ();
	}
	
	void Start () 
	{
		// The player's starting position is where die respawns it.
		restartPosition = ps.gameObject.transform.position;
		if (PlayerPrefs.GetInt ("noads", 0) == 1)
			return;
			AppOptions appOptions = new AppOptions ();
		appOptions.UserId = "foo";
        appOptions.AdOrientation = AdOrientationType.AdColonyOrientationLandscape;
        AdColony.Ads.Configure (ACappID, appOptions, zone1ForAndr, zone2ForAndr);
		RegisterForAdsCallbacks ();
		// Zone 1 serves plain interstitials for goNext. Zone 2, without pre- or post-popups,
		// serves the hint video. Loaded ads arrive through the OnRequestInterstitial handler,
		// which fills _ad and _ad2.
		if (_ad == null)
			AdColony.Ads.RequestInterstitialAd (zone1ForAndr, null);
		if (_ad2 == null)
		{
			AdOptions _options = new AdOptions ();
			_options.ShowPrePopup = false;
			_options.ShowPostPopup = false;
			AdColony.Ads.RequestInterstitialAd (zone2ForAndr, _options);
		}
		RequestInterstitial ();
	}
	
	void Update () 
	{
		// Escape returns to the menu on every level except 60.
		if(MyConst.nowLevel!=60)
			if (Input.GetKeyDown (KeyCode.Escape))
				clkMenu ();
		if (!folowCam) 
		{
			ct.position = Vector3.MoveTowards (ct.position, new Vector3 (0, 0, -10), 0.5f);
			// MoveTowards lands exactly on the target, so the exact comparison with 0 ends the
			// slide.
			if (ct.position.x == 0) 
				folowCam = true;
		}
	}

	public void downLeft()
	{
		if(ps.isActiveAndEnabled)
			ps.goLeft ();
	}

	public void downRight()
	{
		if(ps.isActiveAndEnabled)
			ps.goRight ();
	}

	public void downUp()
	{
		if(ps.isActiveAndEnabled)
			ps.jump ();
	}

	public void upLeft()
	{
		if(ps.isActiveAndEnabled)
			ps.goStop ();
	}

	public void upRight()
	{
		if(ps.isActiveAndEnabled)
			ps.goStop ();
	}

	public void clkPause()
	{
		playSound (0);
		pause.SetActive (true);
	}

	public void clkResume()
	{
		playSound (0);
	}

	public void clkMenu()
	{
		playSound (0);
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene (1);
	}

	/// <summary>
	/// dieFlag ignores further deaths until doDie clears it 0.2 s later. The corpse copies the
	/// player's position and velocity before the player is sent back to restartPosition.
	/// Level-specific resets follow: the door when isRefresh is 1, every w19scr on level 19, w73scr
	/// on level 73, a stop on level 79, and w80scr only for mode 0 on level 77.
	/// </summary>
	public void die(int die_mode=0)
	{
		if (dieFlag)
			return;
		dieFlag = true;
		playSound (2);
		corpse.SetActive (true);
		corpse.transform.position = ps.transform.position;
		corpse.GetComponent<Rigidbody2D> ().velocity = ps.GetComponent<Rigidbody2D> ().velocity;
		ps.restart (restartPosition);
		ps.die ();

		Invoke ("doDie", 0.2f);
		if (isRefresh == 1)
			FindObjectOfType<DoorScr> ().refresh ();
		if (level == 19) {
			for (int i = 0; i < FindObjectsOfType<w19scr> ().Length; i++)
				FindObjectsOfType<w19scr> () [i].refresh ();
		}
		if (level == 73)
			FindObjectOfType<w73scr> ().refresh ();
		if (level == 79) 
		{
			ps.goStop ();
		}
		if (level == 77&&die_mode==0) {
			FindObjectOfType<w80scr> ().refresh ();
		}
	}

	public void doDie()
	{
		dieFlag = false;
	}

	public void playSound(int sid=0)
	{
		if (!MyConst.sound)
			return;
		switch(sid)
		{
		case 0:
			{
				sClick.Play ();
				break;
			}
		case 1:
			{
				sJump.Play ();
				break;
			}
		case 2:
			{
				sDie.Play ();
				break;
			}
		}
	}

	/// <summary>
	/// nextflag allows only one advance per scene.
	/// </summary>
	public void goNext()
	{
		if (nextflag)
			return;
		nextflag = true;
		MyConst.corpse_pos= corpse.transform.position;
		MyConst.corpse_pos.x -= 20;
		if (PlayerPrefs.GetInt ("noads", 0) == 0) {
			MyConst.adsCounter++;
			// adsCounter is incremented and reset to 1 after a show, so an ad plays once every
			// showAds completions. For example, with showAds = 3 the counter goes 2, 3, 4, and the
			// show happens at 4.
			if (MyConst.adsCounter > MyConst.showAds) {
				showAds ();
				MyConst.adsCounter = 1;
			}
		}

		// The next level is two build indices above this level's number, so level 5 loads scene 7.
		UnityEngine.SceneManagement.SceneManager.LoadScene (level + 2);
	}


	/// <summary>
	/// Time stops while the hint is open. With no ads, or an answer already earned on this level,
	/// the answer shows at once. Otherwise the stored "ask" flag lets the consent dialog appear
	/// only once; after that the help panel opens and a rewarded ad is tried.
	/// </summary>
	public void clkHint()
	{
		helpText.text = "Wait ...";
		playSound (0);
		Time.timeScale = 0;
		// The skip button reappears only when writeAnswer runs.
		skipButton.SetActive (false);
		if (PlayerPrefs.GetInt ("noads", 0) == 1 || iasked) {
			showHelp ();
			writeAnswer (); 
		} else if (PlayerPrefs.GetInt ("ask", 0) == 0) {
			PlayerPrefs.SetInt ("ask", 1);
			ask.SetActive (true);
		} else {
			showHelp ();
			showAdsRev ();
		}
	}

	public void clkSkip()
	{
		playSound (0);
		Time.timeScale = 1;
		goNext ();
	}

	public void clkOk()
	{
		playSound (0);
		Time.timeScale = 1;
		help.SetActive (false);
	}

	public void clkAskYes()
	{
		playSound (0);
		ask.SetActive (false);
		help.SetActive (true);
		showAdsRev ();
	}

	public void clkAskNo()
	{
		Time.timeScale = 1;
		playSound (0);
		ask.SetActive (false);
	}

	public void showHelp()
	{
		help.SetActive (true);
		PlayerPrefs.SetInt ("ask", 1);
	}

	/// <summary>
	/// iasked lets later hints on this level skip the ad. The key is "help_" plus the level number,
	/// for example "help_12".
	/// </summary>
	public void writeAnswer()
	{
		iasked = true;
		skipButton.SetActive (true);
		helpText.text = LanguageManager.Instance.GetTextValue ("help_" + level.ToString ());
	}

	/// <summary>
	/// Tries AdColony zone 1, then Unity Ads "video", then the AdMob interstitial, and stops the
	/// player for whichever plays. AdColony is re-requested right away.
	/// </summary>
	public void showAds()
	{		
        if (_ad != null)
		{
			AdColony.Ads.ShowAd (_ad);
			AdColony.Ads.RequestInterstitialAd (zone1ForAndr, null);
			ps.goStop ();
		}
        else if (Advertisement.IsReady ("video"))
		{
			Advertisement.Show();
			ps.goStop ();
		}
		else if (interstitial.IsLoaded()) 
		{
			interstitial.Show ();
			ps.goStop ();
		}

	}

	/// <summary>
	/// Tries AdColony zone 2, which writes the answer as soon as the ad starts. Next comes Unity
	/// rewarded video, which answers only when it finishes, then AdMob, which answers through
	/// HandleRewardBasedVideoRewarded. With none of them ready, the "apotom" text is shown instead.
	/// </summary>
	public void showAdsRev()
	{
		if (_ad2 != null)
		{
			AdColony.Ads.ShowAd (_ad2);
			writeAnswer ();
			AdColony.Ads.RequestInterstitialAd (zone2ForAndr, null);
		}
		else if(Advertisement.IsReady("rewardedVideo"))
		 {
		var options = new ShowOptions{resultCallback = HandleShowResult};
		Advertisement.Show("rewardedVideo", options);
		}
		else if(rewardBasedVideo.IsLoaded()) 
		{
			rewardBasedVideo.Show();
		} 
		else
		{
			helpText.text = LanguageManager.Instance.GetTextValue ("apotom");
		}
	}

	private void RegisterForAdsCallbacks()
    {
    
        // Triggered when an ad is received and ready to show
        AdColony.Ads.OnRequestInterstitial += adReceived = (AdColony.InterstitialAd ad) =>
        {
			if (ad.ZoneId == zone1ForAndr) {
				_ad = ad;                
			} else {
				_ad2 = ad;
			}
        };
            
        AdColony.Ads.OnOpened += (AdColony.InterstitialAd ad) =>
        {
        };

        // Any AdColony reward callback writes the answer, whatever its success flag.
        AdColony.Ads.OnRewardGranted += adRewarded = (string zoneId, bool success, string name, int amount) =>
        {
            writeAnswer();
        };
    }

	// The ad callbacks outlive the level, so a destroyed level lets go of them.
	void OnDestroy ()
	{
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		AdColony.Ads.OnRequestInterstitial -= adReceived;
		AdColony.Ads.OnRewardGranted -= adRewarded;
	}

	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			writeAnswer();
		}
		else if (result == ShowResult.Skipped)
		{
			 Debug.LogWarning("Video was skipped - Do NOT reward the player");
		
		}
		else if (result == ShowResult.Failed)
		{
			Debug.LogError("Video failed to show");
		}
	}

	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_ID";
		interstitial = new GoogleMobileAds.Api.InterstitialAd (adUnitId);
		interstitial.OnAdClosed += HandleOnAdClosed;
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		// The closed interstitial is destroyed, and a new one is only requested by the next
		// level's Start.
		interstitial.Destroy ();
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		writeAnswer ();
	}

	private void RequestRewardBasedVideo()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARDED_ID";
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}
}
