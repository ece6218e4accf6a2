/*
 * Builds scenes for the xunit tests. They all share static state (Engine, MyConst, PlayerPrefs and
 * the ad no-fill flags), so parallel test runs are turned off for the assembly. Reset calls
 * Engine.Reset and puts MyConst and the no-fill flags back to defaults. Level builds a worldScr
 * with its three sounds, a camera tagged MainCamera at z -10, a hero with body, collider and
 * PlayerScr at (-5, 0), and mostly inactive panels, then by default runs one frame so start code
 * sees everything wired.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene would hold them, from a clean engine and default settings.</summary>
static class H
{
	public static void Reset()
	{
		Engine.Reset();
		MyConst.nowLevel = MyConst.adsCounter = 0;
		MyConst.showAds = 8;
		MyConst.sound = MyConst.music = true;
		MyConst.isGame = false;
		MyConst.lang = "en";
		MyConst.corpse_pos = Vector3.zero;
		AdColony.Ads.noFill = Advertisement.noFill = GoogleMobileAds.Common.AdNetwork.noFill = false;
	}

	public static GameObject Go(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, bool active = true) where T : Component => Go(name, active).AddComponent<T>();

	/// <summary>A level as its scene holds it: _Scriptor first, then camera, hero, corpses and panels; then one frame.</summary>
	public static worldScr Level(int level, bool frame = true, bool reset = true)
	{
		if (reset)
			Reset();
		var ws = Add<worldScr>("_Scriptor");
		ws.level = level;
		ws.sClick = ws.gameObject.AddComponent<AudioSource>();
		ws.sJump = ws.gameObject.AddComponent<AudioSource>();
		ws.sDie = ws.gameObject.AddComponent<AudioSource>();
		var cam = Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		ws.ct = cam.transform;
		ws.ct.position = new Vector3(0, 0, -10);
		var hero = Go("hero");
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>();
		ws.ps = hero.AddComponent<PlayerScr>();
		hero.transform.position = new Vector3(-5, 0, 0);
		ws.corpse = Go("corpse", false);
		ws.corpse.AddComponent<Rigidbody2D>();
		ws.secondCorpse = Go("corpse2");
		ws.pause = Go("pause", false);
		ws.ask = Go("ask", false);
		ws.help = Go("help", false);
		ws.skipButton = Go("skip", false);
		ws.helpText = Add<Text>("helpText");
		if (frame)
			Engine.Frame();
		return ws;
	}

	/// <summary>
	/// A message naming Collision gets a Collision2D around other. Any other message gets other's
	/// Collider2D, the argument trigger handlers take.
	/// </summary>
	public static void Touch(Component c, GameObject other, string message = "OnCollisionEnter2D") =>
		c.gameObject.SendMessage(message, message.Contains("Collision") ? new Collision2D(other) : other.GetComponent<Collider2D>());
}
