// The start: does the engine's part. It builds the boot scene, the menu and levels 1 and 2 as their
// scenes hold them, then plays as a user would and prints what the project's code computed.
using System;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Sets the active state before adding the component, so a script put on an object built
	/// inactive is not woken until that object is shown.
	/// </summary>
	static T Add<T>(string name, bool active = true) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	static buttonAnim Button(string name, bool active)
	{
		var b = Add<buttonAnim>(name, active);
		b.gameObject.AddComponent<RectTransform>();
		b.gameObject.AddComponent<Image>();
		b.gameObject.AddComponent<Button>();
		// All three language sprite arrays are one shared array holding a single sprite, so index
		// 0 finds a sprite whatever the language.
		b.sEn = b.sRu = b.sEs = new[] { new Sprite() };
		return b;
	}

	static void Menu()
	{
		var m = Add<menuScr>("_Scriptor");
		// One AudioSource on the menu object serves as both the click sound and the door sound.
		m.sclick = m.openDoorSound = m.gameObject.AddComponent<AudioSource>();
		m.bastart = Button("start", false);
		m.bacont = Button("continue", true);
		m.balevel = Button("levels", true);
		m.baopt = Button("options", true);
		m.menu = new GameObject("menu");
		// Every panel the menu toggles is this one inactive object, so showing or hiding any of
		// them shows or hides them all.
		m.options = m.level = m.donate = m.sureAsk = m.world2 = m.gameUI = m.lvl48 = Add<Image>("panel", false).gameObject;
		m.world1 = new GameObject("world1");
		Add<AndBri>("AndBri");
		var music = Add<AudioSource>("music");
		music.gameObject.AddComponent<MusicScr>();
		// Builds two SoundButtons, the first for sound and the second for music, both clicking
		// through the menu's shared source.
		foreach (bool isSound in new[] { true, false }) {
			var sb = Add<SoundButton>(isSound ? "sound" : "musicButton");
			sb.gameObject.AddComponent<Image>();
			sb.isSound = isSound;
			sb.sClick = m.sclick;
		}
		// Sixteen level buttons, each with a Text child holding its number; for example, "level 3"
		// gets the label "3".
		for (int i = 1; i <= 16; i++) {
			var b = Add<levelButtonScr>("level " + i);
			b.gameObject.AddComponent<Button>();
			var label = Add<Text>("label");
			label.text = i.ToString();
			label.transform.parent = b.transform;
		}
	}

	static void Level(int n)
	{
		var ws = Add<worldScr>("_Scriptor");
		ws.level = n;
		// One AudioSource stands for the click, jump and death sounds.
		ws.sClick = ws.sJump = ws.sDie = ws.gameObject.AddComponent<AudioSource>();
		var cam = Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		ws.ct = cam.transform;
		ws.ct.position = new Vector3(-20, 0, -10);
		var hero = new GameObject("hero") { tag = "Player", layer = 8 };
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>();
		ws.ps = hero.AddComponent<PlayerScr>();
		// The hero starts at x -6, the plate stays at the origin, the door stands at 3 and the
		// exit at 6, which are the points WalkTo aims for later.
		hero.transform.position = new Vector3(-6, 0, 0);
		ws.corpse = Add<Rigidbody2D>("corpse", false).gameObject;
		ws.secondCorpse = new GameObject("secondCorpse");
		var door = Add<DoorScr>("door");
		door.gameObject.AddComponent<AudioSource>();
		door.transform.position = new Vector3(3, 0, 0);
		var plate = Add<GameButtonScr>("plate");
		plate.gameObject.AddComponent<BoxCollider2D>();
		plate.gameObject.AddComponent<AudioSource>();
		for (int i = 0; i < 2; i++)
			new GameObject("part").transform.parent = plate.transform;
		// The mask 1 << 8 = 256 selects only layer 8, the hero's layer, so the plate responds to
		// the hero.
		plate.layerMask = 1 << 8;
		// The door is the plate's only target in dson, which is why the run prints the door's
		// scale after the hero crosses the plate.
		plate.dson = new DoSmthOnScr[] { door };
		Add<toNextLevel>("exit").transform.position = new Vector3(6, 0, 0);
		var title = Add<LocTextScr>("title");
		title.gameObject.AddComponent<TextMesh>();
		title.lvlText = true;
		new GameObject("Canvas");
		var pause = Add<pauseScr>("pause", false);
		ws.pause = pause.gameObject;
		// The pause object is its own pauseBlock.
		pause.pauseBlock = pause.gameObject;
		pause.gameObject.AddComponent<RectTransform>();
		ws.ask = new GameObject("ask");
		ws.help = new GameObject("help");
		ws.ask.SetActive(false);
		ws.help.SetActive(false);
		ws.skipButton = new GameObject("skip");
		ws.helpText = Add<Text>("helpText");
	}

	/// <summary>The host's physics: the hero moves by its velocity until it reaches x.</summary>
	static void WalkTo(float x)
	{
		// The engine here runs no physics, so each frame moves the hero by its velocity times
		// frameTime. The loop ends only once x reaches the target, so it needs a positive
		// velocity.x after downRight.
		worldScr.instance.downRight();
		var hero = worldScr.instance.ps;
		while (hero.transform.position.x < x) {
			hero.transform.position += (Vector3)hero.getRb().velocity * Engine.frameTime;
			Engine.Frame();
		}
		worldScr.instance.upRight();
	}

	static void Main()
	{
		var wait = new GameObject("wait");
		wait.AddComponent<RectTransform>();
		wait.AddComponent<waitPlzScr>();
		// Engine.Asset takes wait out of the scene so that it serves only as a template for
		// Instantiate. The Assets entry lets code find it by the name "wait".
		Engine.Asset(wait);
		Engine.Assets["wait"] = wait;
		// Index 0 is the boot scene, 1 the menu, 2 level 1 and 3 level 2. Each entry builds its
		// scene afresh when that index is loaded.
		Engine.Scenes[0] = () => Add<starterScr>("starter");
		Engine.Scenes[1] = Menu;
		Engine.Scenes[2] = () => Level(1);
		Engine.Scenes[3] = () => Level(2);
		SceneManager.LoadScene(0);
		// Run(0.1f) is five frames of 0.02 seconds, enough for the pending load to happen and for
		// Awake and Start to run.
		Engine.Run(0.1f);
		Console.WriteLine($"boot: scene {SceneManager.GetActiveScene().buildIndex}, language {MyConst.lang}, Start shown {GameObject.Find("start") != null}");

		UnityEngine.Object.FindObjectOfType<menuScr>().clkStart();
		Engine.Run(0.1f);
		Console.WriteLine($"start: scene {SceneManager.GetActiveScene().buildIndex}, title \"{GameObject.Find("title").GetComponent<TextMesh>().text}\"");

		WalkTo(0);
		Engine.Run(1);
		Console.WriteLine($"plate: door scale y {GameObject.Find("door").transform.localScale.y}");

		WalkTo(6);
		// No trigger callbacks fire here, so the exit's OnTriggerStay2D is sent by hand with the
		// hero's collider.
		GameObject.Find("exit").SendMessage("OnTriggerStay2D", worldScr.instance.ps.GetComponent<Collider2D>());
		Engine.Run(0.1f);
		// PlayerPrefs.GetInt gives 1 when "level" was never saved.
		Console.WriteLine($"exit: scene {SceneManager.GetActiveScene().buildIndex}, saved level {PlayerPrefs.GetInt("level", 1)}");

		worldScr.instance.clkHint();
		Console.WriteLine($"hint: asked {GameObject.Find("ask") != null}");
		worldScr.instance.clkAskYes();
		Console.WriteLine($"hint: \"{worldScr.instance.helpText.text}\" ({LanguageManager.Instance.CurrentlyLoadedCulture.languageCode})");
		worldScr.instance.clkOk();

		worldScr.instance.clkPause();
		Engine.Run(0.5f);
		Console.WriteLine($"pause: time scale {Time.timeScale}");
		UnityEngine.Object.FindObjectOfType<pauseScr>().clkMenu();
		Engine.Run(0.1f);
		Console.WriteLine($"menu: scene {SceneManager.GetActiveScene().buildIndex}, Continue shown {GameObject.Find("continue") != null}");
	}
}
