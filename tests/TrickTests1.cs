/*
 * Builds small Unity scenes for one trick script at a time and checks the outcome the test name
 * states. Each test calls H.Level with a number, adds the script and its collaborators, and drives
 * it with Engine frames or timed runs, injected input and H.Touch messages. The results are read
 * back from door scale, hero velocity, object positions, PlayerPrefs or the active scene's build
 * index. The static helpers build the shared objects: D makes a door or script object, P turns it
 * into a two-child plate with a collider, and B wires a plate as a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TrickTests1
{
	/// <summary>
	/// Build index of the active scene; the scene-change tests expect 0 until the trigger condition
	/// is met, then the target index.
	/// </summary>
	static int Sc => SceneManager.GetActiveScene().buildIndex;
	/// <summary>
	/// Door assertions read this scale: 1 before the opening condition and 0 after it.
	/// </summary>
	static float Y(Component c) => c.transform.localScale.y;
	/// <summary>
	/// Places the hero at x 0 or x -5; the plate tests treat 0 as standing on the plate and -5 as
	/// off it, so toggling false then true counts as a fresh press.
	/// </summary>
	static void On(worldScr ws, bool on) => ws.ps.transform.position = new Vector3(on ? 0 : -5, 0);
	/// <summary>
	/// Defaults to a collision message; the trigger-based scripts pass "OnTriggerEnter2D" instead.
	/// </summary>
	static void Hit(Component c, worldScr ws, string m = "OnCollisionEnter2D") => H.Touch(c, ws.ps.gameObject, m);

	/// <summary>
	/// Every object built here also gets an AudioSource next to T.
	/// </summary>
	static T D<T>(string n = "door") where T : Component
	{
		var t = H.Add<T>(n);
		t.gameObject.AddComponent<AudioSource>();
		return t;
	}

	/// <summary>
	/// The children "a" and "b" are parented before the BoxCollider2D is added; GameButtonScr,
	/// w4scr and w41scr are all built on this layout.
	/// </summary>
	static T P<T>() where T : Component
	{
		var t = D<T>("plate");
		H.Go("a").transform.parent = t.transform;
		H.Go("b").transform.parent = t.transform;
		t.gameObject.AddComponent<BoxCollider2D>();
		return t;
	}

	static GameButtonScr B(DoSmthOnScr d)
	{
		var b = P<GameButtonScr>();
		// Mask value 1 selects only layer 0.
		b.layerMask = 1;
		b.dson = new[] { d };
		return b;
	}

	[Fact]
	public void J24_tap_on_plate_opens_door()
	{
		H.Level(3);
		var d = D<DoorScr>();
		var b = B(d);
		b.gameObject.AddComponent<w3scr>();
		// One frame runs before the tap, so the tap arrives after the components have had a frame.
		Engine.Frame();
		b.gameObject.SendMessage("OnMouseDown");
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J25_plate_pressed_only_by_a_fast_fall()
	{
		var ws = H.Level(4);
		var d = D<DoorScr>();
		var p = P<w4scr>();
		p.layerMask = 1;
		p.dson = new[] { d };
		Engine.Frame();
		var rb = ws.ps.getRb();
		// A fall at speed 5 leaves the door shut and one at 12 opens it, so the threshold lies
		// between those speeds.
		rb.velocity = new Vector2(0, -5);
		On(ws, true);
		Engine.Run(1);
		Assert.Equal(1, Y(d));
		rb.velocity = new Vector2(0, -12);
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J26_bar_shrinks_per_press_never_below_zero_and_grows_back()
	{
		var ws = H.Level(9);
		var w = H.Add<w9scr>("bar");
		B(w);
		Engine.Frame();
		On(ws, true);
		Engine.Frame();
		// The first press brings the bar to 0.6.
		Assert.Equal(0.6f, Y(w), 3);
		// Each press needs the hero to leave and come back; two more presses bring the bar to 0,
		// and the assertion below checks it does not go negative.
		for (int i = 0; i < 2; i++) {
			On(ws, false);
			Engine.Frame();
			On(ws, true);
			Engine.Frame();
		}
		Assert.Equal(0, Y(w));
		Engine.Run(1);
		// With no further presses, the bar grows back to 0.5 within one second.
		Assert.Equal(0.5f, Y(w), 3);
	}

	[Fact]
	public void J27_hero_flies_toward_the_held_pointer()
	{
		var ws = H.Level(10);
		ws.ps.gameObject.AddComponent<w10scr>();
		// The pointer is held at the top edge of the screen, and the hero's velocity becomes (0,
		// 6).
		Input.mousePosition = new Vector3(420, 1080);
		Input.Press(0);
		Engine.Frame();
		Assert.Equal(new Vector2(0, 6), ws.ps.getRb().velocity);
		// After release, a new pointer position does not change the velocity: the last value
		// stays.
		Input.Release(0);
		Input.mousePosition = new Vector3(1920, 540);
		Engine.Frame();
		Assert.Equal(new Vector2(0, 6), ws.ps.getRb().velocity);
	}

	[Fact]
	public void J28_hero_in_trigger_opens_door()
	{
		var ws = H.Level(11);
		var d = D<DoorScr>();
		var w = H.Add<w11scr>("w");
		Engine.Frame();
		// A rock entering the trigger must leave the door shut; only the hero opens it.
		H.Touch(w, H.Add<BoxCollider2D>("rock").gameObject, "OnTriggerEnter2D");
		Engine.Run(1);
		Assert.Equal(1, Y(d));
		Hit(w, ws, "OnTriggerEnter2D");
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J29_second_tap_within_a_second_opens_door()
	{
		H.Level(13);
		var d = D<DoorScr>();
		var g = d.gameObject;
		g.AddComponent<w13scr>();
		Engine.Frame();
		g.SendMessage("OnMouseDown");
		// The gap of 1.2 between the first two taps exceeds one second, so no opening yet; the
		// third tap follows 0.5 later and opens the door.
		Engine.Run(1.2f);
		g.SendMessage("OnMouseDown");
		Engine.Run(0.5f);
		Assert.Equal(1, Y(d));
		g.SendMessage("OnMouseDown");
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J30_drag_moves_by_pointer_within_bounds()
	{
		H.Level(15);
		var t = H.Add<w15scr>("box").transform;
		var g = t.gameObject;
		Engine.Frame();
		Input.mousePosition = new Vector3(960, 540);
		g.SendMessage("OnMouseDown");
		// 108 pixels to the right of the screen centre moves the box by exactly one world unit.
		Input.mousePosition = new Vector3(1068, 540);
		Engine.Frame();
		Assert.Equal(new Vector3(1, 0), t.position);
		// The corner pixel (1920, 1080) would be about (8.9, 5) units away, and the box stops at
		// (8, 4), the bounds limit.
		Input.mousePosition = new Vector3(1920, 1080);
		Engine.Frame();
		Assert.Equal(new Vector3(8, 4), t.position);
		// After release, pointer motion no longer moves the box.
		g.SendMessage("OnMouseUp");
		Input.mousePosition = Vector3.zero;
		Engine.Frame();
		Assert.Equal(new Vector3(8, 4), t.position);
	}

	[Fact]
	public void J31_block_vanishes_when_hero_hits_it()
	{
		var ws = H.Level(16);
		var b = H.Add<w16scr>("block");
		// No frame is run: the block must react to the hero on contact and ignore the rock.
		H.Touch(b, H.Go("rock"));
		Assert.True(b.gameObject.activeSelf);
		Hit(b, ws);
		Assert.False(b.gameObject.activeSelf);
	}

	[Fact]
	public void J32_fourth_hit_knocks_it_loose()
	{
		var ws = H.Level(17);
		var w = D<w17scr>("w");
		var rb = w.gameObject.AddComponent<Rigidbody2D>();
		rb.bodyType = RigidbodyType2D.Kinematic;
		var c = H.Add<BoxCollider2D>("c");
		c.gameObject.AddComponent<SpriteRenderer>();
		c.transform.parent = w.transform;
		// Three hits leave the body kinematic; the fourth makes it dynamic with velocity (1, 5)
		// and turns the child collider into a trigger.
		for (int i = 0; i < 3; i++)
			Hit(w, ws);
		Assert.Equal(RigidbodyType2D.Kinematic, rb.bodyType);
		Hit(w, ws);
		Assert.Equal(RigidbodyType2D.Dynamic, rb.bodyType);
		Assert.Equal(new Vector2(1, 5), rb.velocity);
		Assert.True(c.isTrigger);
	}

	[Fact]
	public void J33_mover_starts_near_hero_and_returns_on_death()
	{
		var ws = H.Level(19);
		var m = H.Add<w19scr>("m").transform;
		m.position = new Vector3(0, -3);
		Engine.Frame();
		// The hero is placed within half a unit horizontally, and over five frames the mover rises
		// from -3 to -2.6.
		ws.ps.transform.position = new Vector3(0.5f, 0);
		for (int i = 0; i < 5; i++)
			Engine.Frame();
		Assert.Equal(-2.6f, m.position.y, 3);
		// After die, one frame returns the mover to its start position.
		ws.die();
		Engine.Frame();
		Assert.Equal(new Vector3(0, -3), m.position);
	}

	[Fact]
	public void J34_morse_sos_opens_door_wrong_sequence_does_not()
	{
		H.Level(20);
		var w = D<w20scr>("w");
		var d = D<DoorScr>();
		w.door = d;
		var tm = w.tm = w.gameObject.AddComponent<TextMesh>();
		Engine.Frame();
		// Presses the object once per character, holding 0.1 for a dot and 0.6 for a dash.
		void K(string s)
		{
			foreach (var c in s) {
				w.gameObject.SendMessage("OnMouseDown");
				Engine.Run(c == '.' ? .1f : .6f);
				w.gameObject.SendMessage("OnMouseUp");
			}
		}
		// A wrong sequence leaves the text empty after the pause and the door shut.
		K("...-.-...");
		Engine.Run(2.3f);
		Assert.Equal("", tm.text);
		Assert.Equal(1, Y(d));
		K("...---...");
		// The decoded text appears right after the last release, and the door opens within a
		// second.
		Assert.Equal("S O S", tm.text);
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J35_click_switches_gravity_and_back()
	{
		var ws = H.Level(22);
		var w = H.Add<w22scr>("w");
		w.ps = ws.ps;
		var cf = w.cf = ws.ps.gameObject.AddComponent<ConstantForce2D>();
		w.click();
		// One click sets the upward force to 40 and flips the hero's vertical scale negative; a
		// second click restores 0 and a positive scale.
		Assert.Equal(40, cf.force.y);
		Assert.True(Y(ws.ps) < 0);
		w.click();
		Assert.Equal(0, cf.force.y);
		Assert.True(Y(ws.ps) > 0);
	}

	[Fact]
	public void J36_level_23_unlocks_24_never_lowers()
	{
		H.Level(23, false);
		H.Add<w23scr>("w");
		Engine.Frame();
		// Finishing level 23 stores 24 under "level"; a stored 30 is left unchanged, so the value
		// only ever rises.
		Assert.Equal(24, PlayerPrefs.GetInt("level"));
		PlayerPrefs.SetInt("level", 30);
		H.Add<w23scr>("w");
		Engine.Frame();
		Assert.Equal(30, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void J37_door_opens_when_sound_and_music_off()
	{
		H.Level(24);
		var d = D<DoorScr>();
		H.Add<w24scr>("w").ds = d;
		// Music off with sound on, then sound off with music on, keeps the door shut; only both
		// off together opens it.
		MyConst.music = false;
		Engine.Run(0.5f);
		MyConst.music = true;
		MyConst.sound = false;
		Engine.Run(0.5f);
		Assert.Equal(1, Y(d));
		MyConst.music = false;
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J38_tilt_drives_hero_clamped()
	{
		var ws = H.Level(27);
		ws.ps.gameObject.AddComponent<w27scr>();
		Input.acceleration = new Vector3(0.25f, -0.5f);
		Engine.Frame();
		// Tilt (0.25, -0.5) gives (4, -4); tilt 0.9 on x gives 8, the cap, and the hero is
		// blocked.
		Assert.Equal(new Vector2(4, -4), ws.ps.getRb().velocity);
		Input.acceleration = new Vector3(0.9f, 0);
		Engine.Frame();
		Assert.Equal(new Vector2(8, 0), ws.ps.getRb().velocity);
		Assert.True(ws.ps.isBlock);
	}

	[Fact]
	public void J39_two_hits_slide_it_and_open_door()
	{
		var ws = H.Level(29);
		var d = D<DoorScr>();
		var w = D<w29scr>("w");
		w.ds = d;
		w.go = H.Go("sign", false);
		// Two hits are needed: the sign stays visible after the first and hides on the second,
		// then within a second the object slides to y 1.25 and the door opens.
		w.transform.position = new Vector3(-0.074f, -1);
		Engine.Frame();
		Hit(w, ws);
		Assert.True(w.go.activeSelf);
		Hit(w, ws);
		Assert.False(w.go.activeSelf);
		Engine.Run(1);
		Assert.Equal(1.25f, w.transform.position.y);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J40_gravity_flips_on_each_landing()
	{
		var ws = H.Level(31);
		var cf = ws.ps.gameObject.AddComponent<ConstantForce2D>();
		ws.ps.gameObject.AddComponent<w31scr>();
		Engine.Frame();
		// Landing on the ground sets the force to 40 and flips the hero; touching the ceiling
		// resets the force to 0.
		H.Touch(ws.ps, H.Go("ground"));
		Engine.Run(0.1f);
		Assert.Equal(40, cf.force.y);
		Assert.True(Y(ws.ps) < 0);
		H.Touch(ws.ps, H.Go("ceiling"));
		Engine.Frame();
		Assert.Equal(0, cf.force.y);
	}

	[Fact]
	public void J41_swipe_right_to_left_goes_next()
	{
		H.Level(32);
		H.Add<w32scr>("w");
		// Presses at x a, runs a frame, then releases at x b and runs another frame.
		void S(float a, float b)
		{
			Input.mousePosition = new Vector3(a, 0);
			Input.Press(0);
			Engine.Frame();
			Input.mousePosition = new Vector3(b, 0);
			Input.Release(0);
			Engine.Frame();
		}
		// Two leftward swipes of 900 and 800 pixels do not change the scene; one of 1700 pixels
		// loads scene 34.
		S(1800, 900);
		S(900, 100);
		Engine.Frame();
		Assert.Equal(0, Sc);
		S(1800, 100);
		Engine.Frame();
		Assert.Equal(34, Sc);
	}

	[Fact]
	public void J42_first_entry_opens_door_and_slides()
	{
		var ws = H.Level(33);
		var d = D<DoorScr>();
		var w = D<w33scr>("w");
		w.ds = d;
		w.transform.position = new Vector3(0, -1);
		Engine.Frame();
		Hit(w, ws, "OnTriggerEnter2D");
		Engine.Run(1);
		Assert.Equal(0, Y(d));
		Assert.Equal(new Vector3(0, 0.5f), w.transform.position);
		// After refresh the door is shut again, and a second entry must not reopen it, so only the
		// first entry acts.
		d.refresh();
		Hit(w, ws, "OnTriggerEnter2D");
		Engine.Run(1);
		Assert.Equal(1, Y(d));
	}

	[Fact]
	public void J43_controls_act_after_a_delay()
	{
		var ws = H.Level(34);
		var w = H.Add<w34scr>("w");
		Engine.Frame();
		w.dR();
		// No speed after 0.9; by 1.1 the hero moves at its full speed, so the delay falls between
		// the two.
		Engine.Run(0.9f);
		Assert.Equal(0, ws.ps.getRb().velocity.x);
		Engine.Run(0.2f);
		Assert.Equal(ws.ps.speed, ws.ps.getRb().velocity.x);
	}

	[Fact]
	public void J44_door_waits_while_paused()
	{
		var ws = H.Level(35);
		var d = D<w35scr>();
		B(d);
		Engine.Frame();
		// While the pause object is active, standing on the plate leaves the door shut; hiding the
		// pause object lets it open within a second.
		ws.clkPause();
		On(ws, true);
		Engine.Run(1);
		Assert.Equal(1, Y(d));
		ws.pause.SetActive(false);
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J45_each_shake_steps_along_the_path_then_next()
	{
		H.Level(36);
		var w = H.Add<w36scr>("w");
		// The path holds points x 1 to 18.
		for (int i = 1; i < 19; i++)
			w.tropa.Add(new Vector3(i, 0));
		// The first shake moves the object to the first point; each of 17 frames that flips the x
		// sign advances one more point, reaching 18, and the next frame loads scene 38.
		Input.acceleration = new Vector3(0, 0, 0.7f);
		Engine.Run(0.1f);
		Assert.Equal(1, w.transform.position.x);
		for (int i = 0; i < 17; i++) {
			Input.acceleration = new Vector3(i % 2 == 0 ? .7f : -.7f, 0, 0.7f);
			Engine.Frame();
		}
		Assert.Equal(18, w.transform.position.x);
		Engine.Frame();
		Assert.Equal(38, Sc);
	}

	[Fact]
	public void J46_door_open_while_hero_faces_left()
	{
		var ws = H.Level(37);
		var d = D<w37scr>();
		// Facing left opens the door within 1.1; facing right closes it again.
		ws.downLeft();
		Engine.Run(1.1f);
		Assert.Equal(0, Y(d));
		ws.downRight();
		Engine.Run(1.1f);
		Assert.Equal(1, Y(d));
	}

	[Fact]
	public void J47_button_wanders_and_turns_at_the_top()
	{
		H.Level(40);
		var g = H.Go("btn");
		var rt = g.AddComponent<RectTransform>();
		rt.position = new Vector3(500, 880);
		g.AddComponent<w40scr>();
		Engine.Frame();
		// One frame raises the button from 880 to 890; within 0.2 more it has turned and dropped
		// below 800.
		Assert.Equal(890, rt.position.y);
		Engine.Run(0.2f);
		Assert.True(rt.position.y < 800);
	}

	[Fact]
	public void J48_hold_3s_opens_door_8s_goes_next_release_restarts()
	{
		var ws = H.Level(41);
		var d = D<DoorScr>();
		var p = P<w41scr>();
		p.layerMask = 1;
		p.ds = d;
		Engine.Frame();
		On(ws, true);
		// The hero stands for 2 and then steps off; this restarts the hold timer, so the door is
		// still shut 2.9 after stepping back on.
		Engine.Run(2);
		On(ws, false);
		Engine.Frame();
		On(ws, true);
		Engine.Run(2.9f);
		Assert.Equal(1, Y(d));
		// At 3.6 of the new hold the door is open; at 7.9 the scene is still 0, and by 8.1 scene
		// 43 has loaded.
		Engine.Run(0.7f);
		Assert.Equal(0, Y(d));
		Engine.Run(4.3f);
		Assert.Equal(0, Sc);
		Engine.Run(0.2f);
		Assert.Equal(43, Sc);
	}

	[Fact]
	public void J49_secret_exit_loads_scene_44()
	{
		var ws = H.Level(42);
		var w = H.Add<w42scr>("w");
		// A rock in the trigger keeps scene 0; the hero loads scene 44.
		H.Touch(w, H.Add<BoxCollider2D>("rock").gameObject, "OnTriggerEnter2D");
		Engine.Frame();
		Assert.Equal(0, Sc);
		Hit(w, ws, "OnTriggerEnter2D");
		Engine.Frame();
		Assert.Equal(44, Sc);
	}

	[Fact]
	public void J50_hazard_kills_hero_and_flashes()
	{
		var ws = H.Level(43);
		var w = H.Add<w43scr>("w");
		var sr = w.gameObject.AddComponent<SpriteRenderer>();
		Engine.Frame();
		On(ws, true);
		Hit(w, ws, "OnTriggerEnter2D");
		// The hit immediately moves the hero from x 0 to (-5, 0) and starts the death sound.
		Assert.Equal(new Vector3(-5, 0), ws.ps.transform.position);
		Assert.True(ws.sDie.isPlaying);
		Engine.Frame();
		// Alpha is 0.975 after one frame and fades to 0 within a second.
		Assert.Equal(0.975f, sr.color.a, 3);
		Engine.Run(1);
		Assert.Equal(0, sr.color.a);
	}
}
