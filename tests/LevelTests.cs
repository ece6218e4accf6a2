/*
 * Xunit scenarios for level play: hero rules, hazards and corpses, the exit, ads and hints, pause,
 * cameras, the boom and intro animation, doors and plates, and device-driven levels. Most build a
 * level with H.Level, often with frame false so that extra objects exist before the first
 * Engine.Frame runs their start code. They then step time and assert on transforms, velocities,
 * active flags, PlayerPrefs and the active scene index. Door state is read from localScale.y: a
 * plain door rests at 1, and doThis drives it to 0.
 */
using ru.mivonor.tla;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	static float Y(Component c) => c.transform.localScale.y;
	static int Scene() => SceneManager.GetActiveScene().buildIndex;

	/// <summary>
	/// Every door gets an AudioSource, since doThis plays a sound (J22 checks when).
	/// </summary>
	static DoorScr Door()
	{
		var d = H.Add<DoorScr>("door");
		d.gameObject.AddComponent<AudioSource>();
		return d;
	}

	[Fact]
	public void J13_hero_rules_block_state_ground_restart_die()
	{
		var p = H.Level(1).ps;
		var rb = p.getRb();
		var n = H.Go("n");
		n.tag = "noJump";
		// After contact with an object tagged noJump, jump leaves y velocity at 0.
		H.Touch(p, n);
		p.jump();
		Assert.Equal(0f, rb.velocity.y);
		var g = H.Go("g");
		H.Touch(p, g);
		// isBlock stops goLeft and jump but, as the next frame shows, not moveRight.
		p.isBlock = true;
		p.goLeft();
		p.jump();
		Assert.Equal(Vector2.zero, rb.velocity);
		p.moveRight();
		Engine.Frame();
		Assert.Equal(p.speed, rb.velocity.x);
		p.isBlock = false;
		// switchState returns the new state, 1 here. It drops grounding and turns localScale.y
		// negative, after which a grounded jump goes to -jumpSpeed.
		Assert.Equal(1, p.switchState());
		Assert.False(p.isGrounded);
		Assert.True(Y(p) < 0);
		H.Touch(p, g);
		p.jump();
		Assert.Equal(-p.jumpSpeed, rb.velocity.y);
		Assert.Equal(0, p.switchState());
		H.Touch(p, g);
		// Entering and leaving a second contact w while still touching g keeps the hero grounded.
		// Only leaving g makes jump do nothing.
		var w = H.Go("w");
		H.Touch(p, w);
		H.Touch(p, w, "OnCollisionExit2D");
		p.jump();
		Assert.Equal(p.jumpSpeed, rb.velocity.y);
		H.Touch(p, g, "OnCollisionExit2D");
		rb.velocity = Vector2.zero;
		p.jump();
		Assert.Equal(0f, rb.velocity.y);
		p.restart(new Vector3(2, 3));
		Assert.Equal(new Vector3(2, 3), p.transform.position);
		Assert.Equal(Vector2.zero, rb.velocity);
		p.die();
		Engine.Frame();
		Assert.Equal(Vector2.zero, rb.velocity);
		H.Touch(p, g);
		p.goLeft();
		// After megaBlock, even with a ground contact, goRight, moveRight and jump all leave
		// velocity at zero.
		p.megaBlock();
		p.goRight();
		p.moveRight();
		p.jump();
		Engine.Frame();
		Assert.Equal(Vector2.zero, rb.velocity);
	}

	[Fact]
	public void J14_hazard_kills_once_per_burst_leaves_corpse_refreshes_door()
	{
		var ws = H.Level(1, false);
		// With isRefresh 1, a death resets doors: the opened door's Y is back at 1 right after the
		// spike hit.
		ws.isRefresh = 1;
		var d = Door();
		var s = H.Add<shapeScr>("spike");
		Engine.Frame();
		d.doThis(0);
		Engine.Run(1);
		var p = ws.ps;
		var rb = p.getRb();
		var c = ws.corpse.transform;
		p.transform.position = new Vector3(3, 1);
		rb.velocity = new Vector2(2, 5);
		// Death passes the hero's position (3, 1) and velocity (2, 5) to the corpse, sends the
		// hero back to (-5, 0) where H.Level put it, and zeroes its velocity.
		H.Touch(s, p.gameObject, "OnTriggerEnter2D");
		Assert.True(ws.sDie.isPlaying && ws.corpse.activeSelf);
		Assert.Equal(new Vector3(3, 1), c.position);
		Assert.Equal(new Vector2(2, 5), ws.corpse.GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(new Vector3(-5, 0), p.transform.position);
		Assert.Equal(Vector2.zero, rb.velocity);
		Assert.Equal(1f, Y(d));
		p.transform.position = new Vector3(7, 0);
		// A second hit straight away is ignored: the corpse stays at (3, 1). After 0.3 s a hit
		// counts again and the corpse moves to (7, 0).
		H.Touch(s, p.gameObject, "OnTriggerEnter2D");
		Assert.Equal(new Vector3(3, 1), c.position);
		Engine.Run(0.3f);
		H.Touch(s, p.gameObject, "OnTriggerEnter2D");
		Assert.Equal(new Vector3(7, 0), c.position);
	}

	[Fact]
	public void J15_exit_once_carries_corpse_saves_progress_loads_next()
	{
		var ws = H.Level(5, false);
		var ex = H.Add<toNextLevel>("exit");
		// A saved level above the current one survives the first frame, so progress is not
		// lowered.
		PlayerPrefs.SetInt("level", 9);
		Engine.Frame();
		Assert.Equal(9, PlayerPrefs.GetInt("level"));
		PlayerPrefs.SetInt("level", 5);
		// Scene 7 is the one after level 5. This builder fills it with a minimal level 6.
		Engine.Scenes[7] = () => {
			var w = H.Add<worldScr>("_Scriptor");
			w.level = 6;
			w.secondCorpse = H.Go("c2");
			w.ps = H.Add<PlayerScr>("hero");
			w.ct = H.Go("cam").transform;
		};
		ws.corpse.transform.position = new Vector3(2, 3);
		// Two stays in the exit trigger plus a direct goNext still count as one transition:
		// adsCounter ends at 1.
		H.Touch(ex, ws.ps.gameObject, "OnTriggerStay2D");
		H.Touch(ex, ws.ps.gameObject, "OnTriggerStay2D");
		ws.goNext();
		Assert.Equal(1, MyConst.adsCounter);
		Engine.Frame();
		Assert.Equal(7, Scene());
		// The corpse carried into level 6 keeps y 3, while its x goes from 2 to -18, 20 units
		// left. The level pref becomes 6.
		Assert.Equal(new Vector3(-18, 3), worldScr.instance.secondCorpse.transform.position);
		Assert.Equal(6, PlayerPrefs.GetInt("level"));
	}

	/// <summary>
	/// Sets the levels-since-ad counter and the noads pref, walks right, leaves the level, and
	/// returns the hero's x velocity, which is 0 when an interstitial stopped it.
	/// </summary>
	static float Next(int count, int noads)
	{
		var ws = H.Level(1);
		PlayerPrefs.SetInt("noads", noads);
		MyConst.adsCounter = count;
		ws.downRight();
		ws.goNext();
		return ws.ps.getRb().velocity.x;
	}

	[Fact]
	public void J16_interstitial_after_showAds_levels_stops_hero()
	{
		// At count 8 with ads on, an ad shows, the hero stops and the counter restarts at 1. At 7
		// the counter just rises to 8. With noads 1 it stays at 8 and the hero keeps speed 5.
		Assert.Equal(0f, Next(8, 0));
		Assert.Equal(1, MyConst.adsCounter);
		Assert.Equal(5f, Next(7, 0));
		Assert.Equal(8, MyConst.adsCounter);
		Assert.Equal(5f, Next(8, 1));
		Assert.Equal(8, MyConst.adsCounter);
	}

	[Fact]
	public void J17_hint_ask_ad_apotom_noads_ok_skip()
	{
		var ws = H.Level(3);
		var t = LanguageManager.Instance.GetTextValue("help_3");
		ws.clkHint();
		// clkHint stops time and asks first. Accepting shows help_3 with the skip button, and
		// clkOk hides the help and restores time.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ws.ask.activeSelf);
		Assert.False(ws.help.activeSelf);
		ws.clkAskYes();
		Assert.Equal(t, ws.helpText.text);
		Assert.True(ws.help.activeSelf && ws.skipButton.activeSelf);
		ws.clkOk();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ws.help.activeSelf);
		var old = H.Level(3).helpText;
		SceneManager.LoadScene(4);
		Engine.Frame();
		// With two ad networks out of fill and ask already set, the hint still shows help_4
		// directly. The earlier level's helpText keeps a different text.
		AdColony.Ads.noFill = Advertisement.noFill = true;
		ws = H.Level(4, true, false);
		PlayerPrefs.SetInt("ask", 1);
		ws.clkHint();
		Assert.Equal(LanguageManager.Instance.GetTextValue("help_4"), ws.helpText.text);
		Assert.NotEqual(t, old.text);
		ws = H.Level(3, false);
		// With all three networks out of fill, the hint falls back to the apotom text, with
		// neither the skip button nor the ask panel.
		AdColony.Ads.noFill = Advertisement.noFill = GoogleMobileAds.Common.AdNetwork.noFill = true;
		Engine.Frame();
		PlayerPrefs.SetInt("ask", 1);
		ws.clkHint();
		Assert.Equal(LanguageManager.Instance.GetTextValue("apotom"), ws.helpText.text);
		Assert.True(ws.help.activeSelf);
		Assert.False(ws.skipButton.activeSelf || ws.ask.activeSelf);
		ws = H.Level(3);
		// With noads 1 there is no ask. Skip restores time and loads scene 5, the one after level
		// 4.
		PlayerPrefs.SetInt("noads", 1);
		ws.clkHint();
		Assert.Equal(t, ws.helpText.text);
		Assert.False(ws.ask.activeSelf);
		ws.clkSkip();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(5, Scene());
	}

	[Fact]
	public void J18_pause_slides_stops_time_resumes_menu_and_escape()
	{
		var ws = H.Level(1);
		var p = ws.pause.AddComponent<pauseScr>();
		var b = H.Add<RectTransform>("block");
		b.localPosition = new Vector3(0, 100);
		p.pauseBlock = b.gameObject;
		var cv = H.Go("Canvas");
		Object.DontDestroyOnLoad(cv);
		var w = H.Go("wait");
		w.AddComponent<RectTransform>();
		w.AddComponent<waitPlzScr>();
		// Registered under wait so Resources.Load returns it. clkMenu places an instance under the
		// Canvas kept across loads, and it is gone after the menu scene loads.
		Engine.Asset(w);
		Engine.Assets["wait"] = w;
		ws.clkPause();
		Assert.Equal(0f, Time.timeScale);
		// The block slides from 100 down to -180 within a second even though timeScale is 0, and
		// slides back after resumeGame.
		Engine.Run(1);
		Assert.Equal(-180f, b.localPosition.y);
		p.resumeGame();
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(1);
		Assert.Equal(100f, b.localPosition.y);
		Assert.False(ws.pause.activeSelf);
		MyConst.nowLevel = 35;
		// At nowLevel 35, clkPause leaves timeScale at 1.
		ws.clkPause();
		Assert.Equal(1f, Time.timeScale);
		p.clkMenu();
		Assert.Same(cv.transform, Object.FindObjectOfType<waitPlzScr>().transform.parent);
		Engine.Frame();
		Assert.Equal(1, Scene());
		Assert.Null(Object.FindObjectOfType<waitPlzScr>());
		H.Level(60);
		// With nowLevel 35 still set, Escape in level 60 loads scene 0. After nowLevel is set to
		// 1, it loads scene 1.
		Input.Tap(KeyCode.Escape);
		Engine.Run(0.04f);
		Assert.Equal(0, Scene());
		MyConst.nowLevel = 1;
		Input.Tap(KeyCode.Escape);
		Engine.Run(0.04f);
		Assert.Equal(1, Scene());
	}

	/// <summary>
	/// Starts the camera at x 7, sets the two worldScr camera flags and isGame, runs the first
	/// frame and returns the camera's x.
	/// </summary>
	static float CamX(bool nm, bool sf, bool game)
	{
		var ws = H.Level(1, false);
		ws.notMoveCam = nm;
		ws.superflag = sf;
		MyConst.isGame = game;
		ws.ct.position = new Vector3(7, 0, -10);
		Engine.Frame();
		return ws.ct.position.x;
	}

	[Fact]
	public void J19_camera_entry_slide_fit_follow_track()
	{
		// With isGame false the camera ends at 0 and isGame becomes true. With isGame true it
		// starts from -19.5, superflag keeps it at 0, and with notMoveCam false it is at 6.5 after
		// one frame.
		Assert.Equal(0f, CamX(true, false, false));
		Assert.True(MyConst.isGame);
		Assert.Equal(-19.5f, CamX(true, false, true));
		Assert.Equal(0f, CamX(true, true, true));
		Assert.Equal(6.5f, CamX(false, false, true));
		var cam = Camera.main;
		cam.gameObject.AddComponent<CameraScr>();
		var h = worldScr.instance.ps.transform;
		var f = H.Add<CameraFollowScr>("f");
		f.target = h;
		f.minMaxX = new Vector3(-3, 3);
		f.minMaxY = new Vector3(0, 2);
		f.delay = new Vector3(1, 1);
		var tr = H.Add<TrackScr>("t");
		tr.target = h;
		tr.delay = new Vector3(0, 1);
		// CameraScr puts the camera at (0, 0, -10) with size 9. Follow adds delay to the hero and
		// clamps: x -5 + 1 = -4 becomes -3, and y 0 + 1 = 1 lies inside 0 to 2. Track adds (0, 1)
		// with no bounds, giving (-5, 1).
		Engine.Run(1);
		Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
		Assert.Equal(9f, cam.orthographicSize);
		Assert.Equal(new Vector3(-3, 1, -10), f.transform.position);
		Assert.Equal(new Vector3(-5, 1), tr.transform.position);
		h.position = new Vector3(1, 5);
		Engine.Frame();
		// With the hero at (1, 5), follow x is 1 + 1 = 2 and y is 5 + 1 = 6, clamped to 2. Track
		// gives (1, 6).
		Assert.Equal(new Vector3(2, 2, -10), f.transform.position);
		Assert.Equal(new Vector3(1, 6), tr.transform.position);
	}

	[Fact]
	public void J21_boom_bursts_and_hides_anim_fades_then_tap_opens_menu()
	{
		H.Reset();
		var b = H.Go("boom");
		var au = b.AddComponent<AudioSource>();
		// Eight children at 45-degree steps. Child 0 points along +x and child 6, at 270 degrees,
		// along -y, so after 0.5 s each sits 0.625 out along its direction.
		for (int i = 0; i < 8; i++) {
			var c = H.Go("c").transform;
			c.parent = b.transform;
			c.localEulerAngles = new Vector3(0, 0, 45 * i);
		}
		b.AddComponent<BoomScr>();
		Engine.Run(0.5f);
		Assert.True(au.isPlaying && b.activeSelf);
		Assert.Equal(0.625f, b.transform.GetChild(0).localPosition.x, 3);
		Assert.Equal(-0.625f, b.transform.GetChild(6).localPosition.y, 3);
		// By 1.1 s the boom has hidden itself. Reactivating it replays the sound and the burst
		// from the start.
		Engine.Run(0.6f);
		Assert.False(b.activeSelf);
		au.Stop();
		b.SetActive(true);
		Engine.Run(0.5f);
		Assert.True(au.isPlaying);
		Assert.Equal(0.625f, b.transform.GetChild(0).localPosition.x, 3);
		H.Level(1, false);
		var a = H.Add<Image>("anim");
		var s = a.gameObject.AddComponent<AnimScr>();
		s.ss = new[] { new Sprite(), new Sprite() };
		s.fps = 2;
		s.img = H.Add<Image>("img");
		// With two sprites at fps 2 there is still no sprite after 0.04 s, while img fades in from
		// 0 (alpha 0.02 here) and reaches 1 within 2 s.
		Engine.Run(0.04f);
		Assert.Null(a.sprite);
		Assert.Equal(0.02f, s.img.color.a, 3);
		Engine.Frame();
		Assert.Same(s.ss[1], a.sprite);
		Engine.Run(2);
		Assert.Equal(1f, s.img.color.a);
		Assert.True(a.color.a < 0.1f);
		// A press while the anim is faded out does nothing. Once its alpha is back at 1, a press
		// loads scene 1.
		Input.Press(0);
		Engine.Run(0.04f);
		Assert.Equal(0, Scene());
		Engine.Run(2);
		Assert.Equal(1f, a.color.a);
		Input.Press(0);
		Engine.Run(0.04f);
		Assert.Equal(1, Scene());
	}

	[Fact]
	public void J22_door_and_plate_rules_and_w44()
	{
		var ws = H.Level(1, false);
		var d = Door();
		var r = Door();
		// revert and startOpen doors sit at Y 0 after the first frame. canUndo lets undoThis move
		// them.
		r.revert = r.canUndo = true;
		var s = Door();
		s.startOpen = s.canUndo = true;
		var x = H.Add<w44scr>("w44");
		x.dor = Door();
		var pl = H.Go("plate");
		pl.transform.position = new Vector3(5, 0);
		pl.AddComponent<BoxCollider2D>();
		var pa = pl.AddComponent<AudioSource>();
		for (int i = 0; i < 2; i++)
			H.Go("c").transform.parent = pl.transform;
		var g = pl.AddComponent<GameButtonScr>();
		// Only bodies on layer 8 press the plate. With timesForOpen 2, the first press leaves s as
		// it is and the second, after stepping off, drives it to 0.
		g.layerMask = 1 << 8;
		g.timesForOpen = 2;
		g.dson = new DoSmthOnScr[] { s };
		var h = ws.ps.transform;
		// Puts the hero at x v, on or off the plate at x 5, and lets a second pass.
		void P(float v) { h.position = new Vector3(v, 0); Engine.Run(1); }
		Engine.Frame();
		Assert.Equal(0f, Y(r));
		Assert.Equal(0f, Y(s));
		d.doThis(0);
		r.doThis(0);
		s.undoThis(0);
		// undoThis on d, which has no canUndo, leaves it open at 0.
		d.undoThis(0);
		Engine.Run(1);
		Assert.Equal(0f, Y(d));
		Assert.Equal(1f, Y(r));
		Assert.Equal(1f, Y(s));
		r.undoThis(0);
		Engine.Run(1);
		Assert.Equal(0f, Y(r));
		var au = d.GetComponent<AudioSource>();
		au.Stop();
		// doThis on an already open door plays no sound. refresh snaps it back to 1 at once, and
		// the next doThis sounds again.
		d.doThis(0);
		Assert.False(au.isPlaying);
		d.refresh();
		Assert.Equal(1f, Y(d));
		d.doThis(0);
		Assert.True(au.isPlaying);
		P(5);
		Assert.False(pa.isPlaying);
		h.gameObject.layer = 8;
		P(5);
		Assert.True(pa.isPlaying);
		Assert.Equal(1f, Y(s));
		P(-5);
		P(5);
		Assert.Equal(0f, Y(s));
		// While the plate is blocked, stepping off does not undo s.
		g.blocked = true;
		P(-5);
		Assert.Equal(0f, Y(s));
		g.blocked = false;
		// With revert, a press brings s back to 1 and stepping off returns it to 0.
		g.revert = true;
		P(-5);
		P(5);
		Assert.Equal(1f, Y(s));
		P(-5);
		Assert.Equal(0f, Y(s));
		g.revert = false;
		// unclick moves s only with makeUndo set. click then drives it to 0 again.
		g.unclick();
		Engine.Run(1);
		Assert.Equal(0f, Y(s));
		g.makeUndo = true;
		g.unclick();
		Engine.Run(1);
		Assert.Equal(1f, Y(s));
		g.click();
		Engine.Run(1);
		Assert.Equal(0f, Y(s));
		// The w44 door stays at 1 after do, do, undo, do, and reaches 0 only on the next doThis.
		x.doThis(0);
		x.doThis(0);
		x.undoThis(0);
		x.doThis(0);
		Engine.Run(1);
		Assert.Equal(1f, Y(x.dor));
		x.doThis(0);
		Engine.Run(1);
		Assert.Equal(0f, Y(x.dor));
	}

	/// <summary>
	/// Builds level n with an AndBri object, runs a frame, and returns a fresh door for the device
	/// script under test.
	/// </summary>
	static DoorScr Dev(int n)
	{
		H.Level(n, false);
		H.Add<AndBri>("AndBri");
		Engine.Frame();
		return Door();
	}

	[Fact]
	public void J23_device_levels_airplane_volume_mic_bluetooth()
	{
		var d = Dev(30);
		d.gameObject.AddComponent<w30scr>().ds = d;
		Engine.Run(1);
		Assert.Equal(1f, Y(d));
		// The w30 door stays shut until airplane mode is on, then is open within 1.5 s.
		Liband.airplane = true;
		Engine.Run(1.5f);
		Assert.Equal(0f, Y(d));
		Liband.airplane = false;
		// From either starting volume the door begins at 0.8. A change to 6 lowers it to 0.4 from
		// 12 and to 0.6 from 3.
		foreach (var (v, y0, y1) in new[] { (12, 0.8f, 0.4f), (3, 0.8f, 0.6f) }) {
			Liband.volume = v;
			var w = Dev(39).gameObject.AddComponent<w39scr>();
			w.door = w.transform;
			Engine.Frame();
			Assert.Equal(y0, Y(w), 3);
			Liband.volume = 6;
			Engine.Run(0.3f);
			Assert.Equal(y1, Y(w), 3);
		}
		Liband.volume = 7;
		d = Dev(49);
		d.gameObject.AddComponent<w49scr>().ds = d;
		// At mic level 1 the mic is on and the door shut. At level 5 micOn reads false and the
		// door is open.
		Liband.micLevel = 1;
		Engine.Run(1);
		Assert.True(Liband.micOn);
		Assert.Equal(1f, Y(d));
		Liband.micLevel = 5;
		Engine.Run(1);
		Assert.False(Liband.micOn);
		Assert.Equal(0f, Y(d));
		Liband.micLevel = 0;
		d = Dev(76);
		d.gameObject.AddComponent<w76scr>();
		Engine.Run(1);
		Assert.Equal(1f, Y(d));
		// The w76 door opens within 2 s of bluetooth turning on.
		Liband.bluetooth = true;
		Engine.Run(2);
		Assert.Equal(0f, Y(d));
		Liband.bluetooth = false;
	}
}
