/*
 * Xunit scenarios for the boot scene, main menu, music, sound switches, level buttons, the level
 * 62 code, the level page slider and localized texts. Builders mirror what the scenes hold. M
 * wires a menuScr with its panels and four buttonAnim buttons, Mu makes a MusicScr with the menu
 * and game clips, LB makes a level button with a child Text label, and Boot loads scene 0 under a
 * chosen UI culture. Tests step time through Engine.Frame and Engine.Run, then check active flags,
 * PlayerPrefs, MyConst settings and the active scene index.
 */
using System.Globalization;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static Sprite[] S() => new[] { new Sprite(), new Sprite() };

	/// <summary>
	/// Each button gets two sprites per language and fps 0. J3 and J20 check that the sprite shown
	/// comes from the array of the current language.
	/// </summary>
	static buttonAnim B(string n, bool on = true)
	{
		var g = H.Go(n, on);
		g.AddComponent<RectTransform>();
		g.AddComponent<Image>();
		g.AddComponent<Button>();
		var b = g.AddComponent<buttonAnim>();
		b.fps = 0;
		b.sEn = S();
		b.sRu = S();
		b.sEs = S();
		return b;
	}

	/// <summary>
	/// With reset false, the current engine and prefs are kept, as in the J7 scene builders, and
	/// the level pref is left alone. start is built inactive and cont active, and the first frame
	/// chooses between them from the saved level.
	/// </summary>
	static menuScr M(int lvl = 1, bool reset = true)
	{
		if (reset) {
			H.Reset();
			PlayerPrefs.SetInt("level", lvl);
		}
		var m = H.Add<menuScr>("_Scriptor");
		m.sclick = m.gameObject.AddComponent<AudioSource>();
		m.openDoorSound = m.gameObject.AddComponent<AudioSource>();
		m.gameObject.AddComponent<AndBri>();
		m.menu = H.Go("menu");
		m.options = H.Go("options", false);
		m.level = H.Go("level", false);
		m.donate = H.Go("donate", false);
		m.sureAsk = H.Go("sure", false);
		m.world1 = H.Go("world1");
		m.world2 = H.Go("world2", false);
		m.gameUI = H.Go("gameUI", false);
		m.lvl48 = H.Go("lvl48", false);
		m.bastart = B("start", false);
		m.bacont = B("cont");
		m.balevel = B("levels");
		m.baopt = B("opt");
		return m;
	}

	static MusicScr Mu()
	{
		var a = H.Add<AudioSource>("music");
		var m = a.gameObject.AddComponent<MusicScr>();
		m.menuMusic = C[0];
		m.gameMusic = C[1];
		return m;
	}

	/// <summary>
	/// Shared clips, so tests can compare the playing clip by reference with Assert.Same.
	/// </summary>
	static AudioClip[] C = { new AudioClip(), new AudioClip() };

	/// <summary>
	/// levelButtonScr reads step and the label text. In J9, with saved level 18, label 3 at step 2
	/// is renumbered 19 and locked, while label 2 at step 2 stays playable and loads scene 19.
	/// </summary>
	static Button LB(string label, int step = 1, Transform p = null)
	{
		var g = H.Go("lb");
		g.transform.parent = p;
		var t = H.Add<Text>("label");
		t.text = label;
		t.transform.parent = g.transform;
		g.AddComponent<levelButtonScr>().step = step;
		return g.AddComponent<Button>();
	}

	/// <summary>
	/// The boot scene must hand over to scene 1 within 0.04 s. The language it picked is returned
	/// from MyConst.lang.
	/// </summary>
	static string Boot(string culture)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		SceneManager.LoadScene(0);
		Engine.Run(0.04f);
		Assert.Equal(1, Scene());
		return MyConst.lang;
	}

	static int Scene() => SceneManager.GetActiveScene().buildIndex;

	[Fact]
	public void J1_boot_picks_language_restores_settings_keeps_localization_and_loads_menu()
	{
		H.Reset();
		Engine.Scenes[0] = () => H.Add<starterScr>("boot");
		var c = CultureInfo.CurrentUICulture;
		try {
			// ru-RU gives ru, de-DE falls back to en, and a saved lang of es wins over a ru-RU
			// culture. The LanguageManager instance survives the reboots, and sound and music
			// prefs of 0 come back as false.
			Assert.Equal("ru", Boot("ru-RU"));
			var lm = LanguageManager.Instance;
			Assert.Equal("en", Boot("de-DE"));
			PlayerPrefs.SetString("lang", "es");
			PlayerPrefs.SetInt("sound", 0);
			PlayerPrefs.SetInt("music", 0);
			Assert.Equal("es", Boot("ru-RU"));
			Assert.Same(lm, LanguageManager.Instance);
		} finally {
			// The UI culture is process-wide, so it is restored even when an assert fails.
			CultureInfo.CurrentUICulture = c;
		}
		Assert.False(MyConst.sound || MyConst.music);
	}

	[Fact]
	public void J2_menu_start_or_continue_panels_escape_and_start()
	{
		var m = M();
		Engine.Frame();
		// With saved level 1, start shows and cont hides. With level 5 it is the other way round.
		Assert.True(m.bastart.gameObject.activeSelf && !m.bacont.gameObject.activeSelf);
		m.clkLevel();
		Assert.True(m.level.activeSelf && !m.menu.activeSelf);
		// Escape from a panel returns to the menu without quitting. Only Escape on the menu itself
		// sets Application.quit.
		Input.Tap(KeyCode.Escape);
		Engine.Frame();
		Assert.True(m.menu.activeSelf && !m.level.activeSelf && !Application.quit);
		m.clkOptions();
		Assert.True(m.options.activeSelf);
		m.clkBack();
		m.clkDonate();
		Assert.True(m.donate.activeSelf && !m.options.activeSelf);
		m.clkBack();
		Assert.True(m.menu.activeSelf && !m.donate.activeSelf);
		Input.Tap(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Application.quit);
		m = M(5);
		Engine.Frame();
		Assert.True(!m.bastart.gameObject.activeSelf && m.bacont.gameObject.activeSelf);
		// With nowLevel at 0, start loads scene 6, the one after saved level 5. Once nowLevel is 3
		// it loads scene 4 instead.
		m.clkStart();
		Engine.Frame();
		Assert.Equal(6, Scene());
		MyConst.nowLevel = 3;
		m.clkStart();
		Engine.Frame();
		Assert.Equal(4, Scene());
	}

	[Fact]
	public void J3_clkLang_cycles_saves_and_refreshes_texts_and_buttons()
	{
		var m = M();
		var t = H.Add<Text>("t");
		t.gameObject.AddComponent<LocUITextScr>().key = "apotom";
		Engine.Frame();
		var bs = new[] { m.bastart, m.bacont, m.balevel, m.baopt };
		foreach (var b in bs)
			b.gameObject.SetActive(true);
		Assert.Equal(LanguageManager.Instance.GetTextValue("apotom"), t.text);
		// clkLang goes from en to ru, es and back to en. Each step saves the lang pref, sets
		// MyConst.lang, refreshes LocUITextScr texts and swaps every button to that language's
		// sprites.
		foreach (var l in new[] { "ru", "es", "en" }) {
			m.clkLang();
			Engine.Frame();
			Assert.Equal(l, PlayerPrefs.GetString("lang"));
			Assert.Equal(l, MyConst.lang);
			Assert.Equal(LanguageManager.Instance.GetTextValue("apotom"), t.text);
			foreach (var b in bs)
				Assert.Contains(b.GetComponent<Image>().sprite, l == "ru" ? b.sRu : l == "es" ? b.sEs : b.sEn);
		}
	}

	[Fact]
	public void J4_erase_asks_then_resets_progress_or_only_closes()
	{
		var m = M(9);
		PlayerPrefs.SetInt("ask", 1);
		Engine.Frame();
		MyConst.nowLevel = 7;
		m.clkOptions();
		m.clkErase();
		Assert.True(m.sureAsk.activeSelf);
		// Answering no only closes the question: options stay open and the saved level stays 9.
		m.clkNoSure();
		Assert.True(!m.sureAsk.activeSelf && m.options.activeSelf);
		Assert.Equal(9, PlayerPrefs.GetInt("level"));
		m.clkErase();
		// Answering yes resets the level pref to 1, ask to 0 and nowLevel to 1, and returns to the
		// menu.
		m.clkYesSure();
		Assert.True(!m.sureAsk.activeSelf && !m.options.activeSelf && m.menu.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetInt("ask"));
		Assert.Equal(1, MyConst.nowLevel);
	}

	[Fact]
	public void J5_store_links_and_no_ads_in_levels()
	{
		var m = M();
		Engine.Frame();
		m.clkRateMe();
		Assert.EndsWith("id=ru.mivonor.game.android", Application.lastURL);
		Assert.True(m.sclick.isPlaying);
		m.clkNextPart();
		Assert.EndsWith("id=ru.mivonor.thatlevelagain2.android", Application.lastURL);
		// Whatever clkBye stored under noads is carried across H.Level's reset. With it, finishing
		// level 3 leaves adsCounter at 0.
		m.clkBye();
		int n = PlayerPrefs.GetInt("noads");
		var ws = H.Level(3, false);
		PlayerPrefs.SetInt("noads", n);
		Engine.Frame();
		ws.goNext();
		Assert.Equal(0, MyConst.adsCounter);
	}

	[Fact]
	public void J6_menu_specials_for_levels_42_and_48()
	{
		var m = M();
		// nowLevel 42 opens the menu on the gameUI with world2 instead of world1. nowLevel 48
		// shows lvl48 and keeps world2 hidden.
		MyConst.nowLevel = 42;
		Engine.Frame();
		Assert.True(m.gameUI.activeSelf && m.world2.activeSelf && !m.world1.activeSelf && !m.lvl48.activeSelf);
		m = M();
		MyConst.nowLevel = 48;
		Engine.Frame();
		Assert.True(m.lvl48.activeSelf && !m.world2.activeSelf);
		w48scr.state = 0;
		// clkLvl48 sets w48scr.state to 1 either way, but plays openDoorSound only while
		// MyConst.sound is on.
		m.clkLvl48();
		Assert.Equal(1, w48scr.state);
		Assert.True(m.openDoorSound.isPlaying);
		m.openDoorSound.Stop();
		m.openDoor();
		Assert.True(m.openDoorSound.isPlaying);
		m.openDoorSound.Stop();
		MyConst.sound = false;
		w48scr.state = 0;
		m.clkLvl48();
		Assert.Equal(1, w48scr.state);
		Assert.False(m.openDoorSound.isPlaying);
	}

	[Fact]
	public void J7_music_one_instance_menu_and_game_tracks()
	{
		H.Reset();
		var mu = Mu();
		var s = mu.GetComponent<AudioSource>();
		Engine.Frame();
		// Every scene builder adds another MusicScr, yet the first one remains the only instance.
		Engine.Scenes[1] = () => { M(1, false); Mu(); };
		Engine.Scenes[2] = Engine.Scenes[3] = () => {
			var w = H.Add<worldScr>("_Scriptor");
			w.ps = H.Add<PlayerScr>("hero");
			w.ct = H.Go("cam").transform;
			Mu();
		};
		// Scene 1 plays the menu clip and scenes 2 and 3 the game clip. time is set to 5 after
		// each step: it reads 0 at the first check and after the switch to the game clip, and
		// stays 5 when scene 3 keeps that clip.
		foreach (var (sc, clip) in new[] { (1, 0), (2, 1), (3, 1) }) {
			SceneManager.LoadScene(sc);
			Engine.Run(0.1f);
			Assert.Same(mu, MusicScr.instance);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<MusicScr>());
			Assert.Same(C[clip], s.clip);
			Assert.True(s.isPlaying);
			Assert.Equal(sc == 3 ? 5 : 0, s.time);
			s.time = 5;
		}
		// With music off, loading the menu still switches to the menu clip but does not start it.
		MyConst.music = false;
		mu.pause();
		SceneManager.LoadScene(1);
		Engine.Frame();
		Assert.Same(C[0], s.clip);
		Assert.False(s.isPlaying);
	}

	[Fact]
	public void J8_sound_and_music_switches()
	{
		var m = M();
		MyConst.music = false;
		var mu = Mu();
		SoundButton snd = null, mus = null;
		foreach (var x in new[] { true, false }) {
			var b = H.Add<Image>("sb").gameObject.AddComponent<SoundButton>();
			b.isSound = x;
			b.On = new Sprite();
			b.Off = new Sprite();
			b.sClick = m.sclick;
			if (x) snd = b; else mus = b;
		}
		// Music starts off here, so the music switch shows Off after the first frame.
		Engine.Frame();
		var img = mus.GetComponent<Image>();
		var ms = mu.GetComponent<AudioSource>();
		Assert.Same(mus.Off, img.sprite);
		// Turning music on starts it and saves 1 without the click sound. Turning it off stops it,
		// saves 0 and plays the click, since sound is still on.
		mus.click();
		Assert.True(MyConst.music && ms.isPlaying && !m.sclick.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Same(mus.On, img.sprite);
		mus.click();
		Assert.True(!MyConst.music && !ms.isPlaying && m.sclick.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Same(mus.Off, img.sprite);
		snd.click();
		Assert.False(MyConst.sound);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.Same(snd.Off, snd.GetComponent<Image>().sprite);
	}

	[Fact]
	public void J9_level_buttons_number_lock_and_load()
	{
		// Locked buttons get a text red of 50/255 and interactable false, and open ones keep a red
		// of 1.
		var m = M(18);
		var open = LB("2", 2, m.level.transform);
		var shut = LB("3", 2, m.level.transform);
		Engine.Frame();
		m.clkLevel();
		var t = shut.transform.GetChild(0).GetComponent<Text>();
		Assert.Equal("19", t.text);
		Assert.False(shut.interactable);
		Assert.Equal(50 / 255f, t.color.r);
		Assert.True(open.interactable);
		Assert.Equal(1, open.transform.GetChild(0).GetComponent<Text>().color.r);
		open.onClick.Invoke();
		Engine.Frame();
		Assert.True(m.sclick.isPlaying);
		Assert.Equal(19, Scene());
	}

	[Fact]
	public void J10_level_62_code_opens_the_door()
	{
		var m = M(80);
		// Indexed by label, so b[n] is the button labelled n.
		var b = new Button[35];
		foreach (var n in new[] { 1, 2, 3, 4, 12, 34 })
			b[n] = LB(n + "");
		Engine.Frame();
		MyConst.nowLevel = 62;
		// The three shorter sequences set w62scr.open and play openDoorSound, and the seven-press
		// one does neither. The static n and open are reset before each try.
		foreach (var code in new[] { new[] { 2, 3, 4, 1, 3, 4, 4 }, new[] { 1, 2, 3, 4 }, new[] { 12, 3, 4 }, new[] { 34 } }) {
			w62scr.n = 0;
			w62scr.open = false;
			m.openDoorSound.Stop();
			foreach (var n in code)
				b[n].onClick.Invoke();
			Assert.Equal(code.Length < 7, w62scr.open);
			Assert.Equal(code.Length < 7, m.openDoorSound.isPlaying);
		}
		// open is still true from the last sequence, so w62scr hides its door on the first frame,
		// and no scene load happens.
		var w = H.Add<w62scr>("w62");
		w.dor = H.Go("door");
		Engine.Frame();
		Assert.False(w.dor.activeSelf);
		Assert.Equal(0, Scene());
	}

	[Fact]
	public void J11_page_slide_drag_snap_ends_and_arrows()
	{
		H.Reset();
		var g = H.Go("pages");
		var rt = g.AddComponent<RectTransform>();
		var s = g.AddComponent<levelSlide>();
		s.image = H.Go("bg");
		s.image.AddComponent<RectTransform>();
		s.bleft = H.Go("left");
		s.bright = H.Go("right");
		Engine.Frame();
		// Dragging right on the first page snaps back to 0 with the left arrow hidden. Dragging
		// 400 left turns one page of Screen.width 1920, and the background moves less, to -1600.
		Drag(400);
		Assert.Equal(0, rt.localPosition.x);
		Assert.False(s.bleft.activeSelf);
		Drag(-400);
		Assert.Equal(-1920, rt.localPosition.x);
		Assert.Equal(-1600, s.image.transform.localPosition.x);
		Assert.True(s.bleft.activeSelf);
		// A 200 drag is too short and snaps back to the same page.
		Drag(-200);
		Assert.Equal(-1920, rt.localPosition.x);
		// Three arrow clicks reach the last page at -7680, four pages of 1920 in. There the right
		// arrow hides and a further left drag is ignored.
		s.clkRight();
		s.clkRight();
		s.clkRight();
		Engine.Run(2);
		Assert.False(s.bright.activeSelf);
		Drag(-400);
		Assert.Equal(-7680, rt.localPosition.x);
		// clkLeft animates: after one frame the strip is still short of -5760, which it reaches
		// within a second.
		s.clkLeft();
		Engine.Frame();
		Assert.True(rt.localPosition.x < -7000);
		Engine.Run(1);
		Assert.Equal(-5760, rt.localPosition.x);
		Assert.True(s.bright.activeSelf);
	}

	/// <summary>
	/// Presses at x 1000, moves by dx over one frame, releases, then gives the snap a second to
	/// settle.
	/// </summary>
	static void Drag(float dx)
	{
		Input.mousePosition = new Vector3(1000, 500);
		Input.Press(0);
		Engine.Frame();
		Input.mousePosition = new Vector3(1000 + dx, 500);
		Engine.Frame();
		Input.Release(0);
		Engine.Run(1);
	}

	[Fact]
	public void J20_localized_texts_images_and_button_anim()
	{
		H.Level(5, false);
		var lm = LanguageManager.Instance;
		var t = new TextMesh[5];
		for (int i = 0; i < 5; i++) {
			t[i] = H.Add<TextMesh>("t");
			t[i].text = "keep";
			var l = t[i].gameObject.AddComponent<LocTextScr>();
			// With lvlText, a text is numbered from the current level and its x. At level 5, the
			// text at x 0 shows 5 and the one 15 units left shows 4. Keys 0 and nokey leave the
			// existing text alone.
			l.key = new[] { "x", "x", "0", "nokey", "help_1" }[i];
			l.lvlText = i < 2;
			t[i].transform.position = new Vector3(-15 * i, 0);
		}
		var img = H.Add<Image>("img");
		var li = img.gameObject.AddComponent<LocImgScr>();
		li.s1 = new Sprite();
		li.s2 = new Sprite();
		MyConst.lang = "ru";
		var b = B("b");
		var bt = H.Add<Image>("bt");
		bt.transform.parent = b.transform;
		// With fps 1, the button shows sRu[1] on the frame after the first and is back on sRu[0]
		// by 0.04 s later.
		b.fps = 1;
		Engine.Frame();
		Assert.Equal("5. " + lm.GetTextValue("text_5"), t[0].text);
		Assert.Equal("4. " + lm.GetTextValue("text_4"), t[1].text);
		Assert.Equal("keep", t[2].text);
		Assert.Equal("keep", t[3].text);
		Assert.Equal(lm.GetTextValue("help_1"), t[4].text);
		var bi = b.GetComponent<Image>();
		Engine.Frame();
		Assert.Same(b.sRu[1], bi.sprite);
		Engine.Run(0.04f);
		Assert.Same(b.sRu[0], bi.sprite);
		// Down scales the button to 1.1 and tints the child image with the button's pressedColor.
		// Up restores scale 1 and white.
		b.Down();
		Assert.Equal(1.1f, b.transform.localScale.x);
		Assert.Equal(b.GetComponent<Button>().colors.pressedColor, bt.color);
		b.Up();
		Assert.Equal(1, b.transform.localScale.x);
		Assert.Equal(Color.white, bt.color);
		var ls = t[4].GetComponent<LocTextScr>();
		// Both delayed texts are applied in turn, help_2 at 0.5 s and help_3 at 1 s.
		ls.setText("help_2", 0.5f);
		ls.setText("help_3", 1);
		Engine.Run(0.6f);
		Assert.Equal(lm.GetTextValue("help_2"), t[4].text);
		Engine.Run(0.5f);
		Assert.Equal(lm.GetTextValue("help_3"), t[4].text);
		// help_5, set last without a delay, is what shows after 1 s, so the pending help_4 did not
		// overwrite it.
		ls.setText("help_4", 0.5f);
		ls.setText("help_5");
		Engine.Run(1);
		Assert.Equal(lm.GetTextValue("help_5"), t[4].text);
		ls.clear(0.2f);
		Engine.Run(0.3f);
		Assert.Equal("", t[4].text);
		Assert.Same(li.s1, img.sprite);
		// LocImgScr shows s1 for ru and, after being re-enabled under es, s2.
		MyConst.lang = "es";
		img.gameObject.SetActive(false);
		img.gameObject.SetActive(true);
		Assert.Same(li.s2, img.sprite);
	}
}
