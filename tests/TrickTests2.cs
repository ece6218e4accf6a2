/*
 * Checks scripts from level 45 onward plus the shared MyConst and MyScript helpers. Each test
 * either gets its script from L, which calls H.Level and adds the component, or builds the scene
 * by hand. It then wires public fields, injects pointer, touch, tilt or key input, runs Engine
 * frames or timed runs, and asserts on hero velocity, door scale, object activity, positions or
 * the active scene. The helpers share worldScr.instance, so Hero, Rb and Vel always refer to the
 * current level's hero.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TrickTests2
{
	static T L<T>(int n) where T : Component
	{
		H.Level(n);
		return H.Add<T>("s");
	}

	/// <summary>
	/// The AudioSource is added before DoorScr on the same object.
	/// </summary>
	static DoorScr D() => H.Add<AudioSource>("door").gameObject.AddComponent<DoorScr>();

	static worldScr Ws => worldScr.instance;
	static GameObject Hero => Ws.ps.gameObject;
	static Rigidbody2D Rb => Ws.ps.getRb();
	static Vector3 Vel => Rb.velocity;
	static float Y(DoorScr d) => d.transform.localScale.y;
	static void M(Component c, string m) => c.gameObject.SendMessage(m);
	static void In(Component c) => H.Touch(c, Hero, "OnTriggerEnter2D");
	static GameObject Off(string n) => H.Go(n, false);
	static Vector3 V(float x, float y) => new Vector3(x, y);
	/// <summary>
	/// Converts world units to screen pixels at 108 per unit around the centre (960, 540); for
	/// example W(1, 0) gives (1068, 540).
	/// </summary>
	static Vector3 W(float x, float y) => V(960 + 108 * x, 540 + 108 * y);
	static int S => SceneManager.GetActiveScene().buildIndex;

	[Fact]
	public void J51_w45_one_direction_at_a_time()
	{
		var s = L<w45scr>(45);
		s.ps = Ws.ps;
		// The touch with "g" grounds the hero so the up control can jump.
		H.Touch(s.ps, H.Go("g"));
		s.downLeft();
		s.downRight();
		s.downUp();
		// While left is held, right and up are ignored, and the velocity stays (-5, 0).
		Assert.Equal(V(-5, 0), Vel);
		s.upRight();
		s.downRight();
		Assert.Equal(5, Vel.x);
		s.upLeft();
		s.downUp();
		// After left is released, up makes a straight jump of (0, 10).
		Assert.Equal(V(0, 10), Vel);
	}

	[Fact]
	public void J52_w46_lift_rises_near_hero()
	{
		var s = L<w46scr>(46);
		var h = s.target = Hero.transform;
		h.position = V(0.5f, -1);
		// A hero below the lift leaves it at 0.
		Engine.Run(1);
		Assert.Equal(0, s.transform.position.y);
		// One frame with the hero above, close by, starts the rise; the lift then keeps moving
		// after the hero leaves, reaching 3.73 within a second, and it does not go higher
		// afterwards.
		h.position = V(0.5f, 1);
		Engine.Frame();
		h.position = V(5, 1);
		Engine.Run(1);
		Assert.Equal(3.73f, s.transform.position.y);
		h.position = V(0.5f, 4);
		Engine.Run(0.2f);
		Assert.Equal(3.73f, s.transform.position.y);
	}

	[Fact]
	public void J53_w48_state_1_hides_object()
	{
		H.Reset();
		var o = new[] { H.Go("a"), H.Go("b") };
		// The loop sets state 0 for the first object and 1 for the second; only state 1 hides its
		// target.
		for (w48scr.state = 0; w48scr.state < 2; w48scr.state++) {
			H.Add<w48scr>("s").ds = o[w48scr.state];
			Engine.Frame();
		}
		// state is static, so it is reset here, or later tests would start in state 1.
		w48scr.state = 0;
		Assert.True(o[0].activeSelf);
		Assert.False(o[1].activeSelf);
	}

	[Fact]
	public void J54_w50_drag_aims_and_launches()
	{
		var s = L<w50scr>(50);
		var rb = s.gameObject.AddComponent<Rigidbody2D>();
		var v = s.vector = H.Go("v").transform;
		s.spd = 10;
		Engine.Frame();
		// Pressing two units above the centre aims the vector at 90 degrees with x scale 1;
		// releasing at six units launches the body upward at spd, 10.
		Input.mousePosition = W(0, 2);
		M(s, "OnMouseDown");
		Engine.Frame();
		Assert.Equal(1, v.localScale.x, 3);
		Assert.Equal(90, v.eulerAngles.z, 3);
		Input.mousePosition = W(0, 6);
		Engine.Frame();
		M(s, "OnMouseUp");
		Assert.Equal(10, rb.velocity.y, 3);
	}

	[Fact]
	public void J55_w52_squash_and_spring_back()
	{
		var t = L<w52scr>(52).transform;
		Engine.Frame();
		Input.mousePosition = W(6, 0);
		M(t, "OnMouseDown");
		// Dragging 1.25 units down squashes the scale to 0.5; dragging further does not squash
		// below 0.5, and within a second of release the scale springs back to 1.
		Input.mousePosition = W(6, -1.25f);
		Engine.Frame();
		Assert.Equal(0.5f, t.localScale.y, 3);
		Input.mousePosition = W(5, -2.5f);
		Engine.Frame();
		Assert.Equal(0.5f, t.localScale.y, 3);
		M(t, "OnMouseUp");
		Engine.Run(1);
		Assert.Equal(1, t.localScale.y);
	}

	[Fact]
	public void J56_w54_tap_shows_hero()
	{
		var s = L<w54scr>(54);
		(s.hero = Hero).SetActive(false);
		Engine.Frame();
		M(s, "OnMouseDown");
		Assert.True(s.hero.activeSelf);
		Assert.False(s.gameObject.activeSelf);
	}

	[Fact]
	public void J57_w56_long_press_confirm()
	{
		var s = L<w56scr>(56);
		s.ds = D();
		s.menu = Off("m");
		Engine.Frame();
		M(s, "OnMouseDown");
		// A 0.5 press followed by a release does not count toward the next hold: after 0.9 of the
		// second press the menu is still hidden, and it shows by 1.1.
		Engine.Run(0.5f);
		M(s, "OnMouseUp");
		M(s, "OnMouseDown");
		Engine.Run(0.9f);
		Assert.False(s.menu.activeSelf);
		Engine.Run(0.2f);
		Assert.True(s.menu.activeSelf);
		s.clkOk();
		Engine.Run(1);
		Assert.Equal(0, Y(s.ds));
	}

	[Fact]
	public void J58_w57_left_right_up_path()
	{
		var s = L<w57scr>(57);
		for (int i = 1; i < 13; i++)
			s.tropa.Add(V(i, 0));
		Engine.Frame();
		// "RULLU" moves the object only to the first point; the eleven-click sequence completes
		// the path, and the next frame loads scene 59.
		foreach (var k in "RULLU")
			M(s, "clk" + k);
		Assert.Equal(1, s.transform.position.x);
		foreach (var k in "RULRULRULRU")
			M(s, "clk" + k);
		Engine.Frame();
		Assert.Equal(59, S);
	}

	[Fact]
	public void J59_w59_resume_inside_trigger()
	{
		var s = L<w59scr>(59);
		s.ps = Ws.pause.AddComponent<pauseScr>();
		s.ps.pauseBlock = H.Add<RectTransform>("pb").gameObject;
		s.go = Off("g");
		s.ds = D();
		Engine.Frame();
		// The hero enters and then leaves before the first pause, so the first resume does not
		// open the door. In the second pass the hero is still inside after re-entering, and that
		// resume opens it.
		In(s);
		H.Touch(s, Hero, "OnTriggerExit2D");
		for (int i = 0; i < 2; i++) {
			Assert.Equal(1, Y(s.ds));
			s.clkPause();
			Engine.Run(0.5f);
			s.clkResume();
			Engine.Run(1);
			In(s);
		}
		Assert.Equal(0, Y(s.ds));
	}

	[Fact]
	public void J60_w60_back_key_opens()
	{
		var d = L<w60scr>(60).ds = D();
		Engine.Frame();
		// Escape opens the door while the scene stays 0.
		Input.Tap(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal(0, Y(d));
		Assert.Equal(0, S);
	}

	[Fact]
	public void J61_w61_walks_back_and_forth()
	{
		H.Level(61);
		Hero.AddComponent<w61scr>();
		// The short frame time keeps each frame's movement small.
		Engine.frameTime = 0.01f;
		Engine.Frame();
		Assert.Equal(5, Vel.x);
		// Runs twice, with i -5 then 5: when the velocity is zeroed, as if the hero were blocked,
		// the next frame reverses direction, first to -5 and then back to 5.
		for (int i = -5; i < 6; i += 10) {
			Engine.Frame();
			Rb.velocity = Vector2.zero;
			Engine.Frame();
			Assert.Equal(i, Vel.x);
		}
	}

	[Fact]
	public void J62_w63_shake_and_vibrate()
	{
		var s = L<w63scr>(63);
		// No vibrations by 0.9; by 2.0 there are between 10 and 20, and the shaken object stays
		// within one unit of x 0.
		Engine.Run(0.9f);
		Assert.Equal(0, Handheld.vibrations);
		Engine.Run(1.1f);
		Assert.InRange(Handheld.vibrations, 10, 20);
		Assert.InRange(s.transform.position.x, -1, 1);
	}

	[Fact]
	public void J63_w64_help_and_rate()
	{
		var s = L<w64scr>(64);
		s.ask = Off("a");
		s.ds = D();
		Engine.Frame();
		s.clkHelp();
		Assert.True(s.ask.activeSelf);
		// OK hides the question within a second and opens the door; rate then sets
		// Application.lastURL.
		s.clkOK();
		Engine.Run(1);
		Assert.False(s.ask.activeSelf);
		Assert.Equal(0, Y(s.ds));
		s.clkRate();
		Assert.Contains("id=ru.mivonor", Application.lastURL);
	}

	[Fact]
	public void J64_w65_hero_corpse_and_hold()
	{
		var p = L<w65scr>(65);
		p.gameObject.AddComponent<BoxCollider2D>();
		p.gameObject.AddComponent<AudioSource>();
		H.Go("a").transform.parent = p.transform;
		H.Go("b").transform.parent = p.transform;
		var d = D();
		p.dson = new[] { d };
		p.hero = Hero.GetComponent<Collider2D>();
		p.corpse = Ws.corpse.AddComponent<BoxCollider2D>();
		Engine.Frame();
		// The hero stands on the plate at the origin. After one hold, with the corpse shown, the
		// door stays shut; the next press opens it.
		Hero.transform.position = Vector3.zero;
		M(p, "OnMouseDown");
		Engine.Run(1);
		M(p, "OnMouseUp");
		Ws.corpse.SetActive(true);
		Engine.Run(1);
		Assert.Equal(1, Y(d));
		M(p, "OnMouseDown");
		Engine.Run(1);
		Assert.Equal(0, Y(d));
	}

	[Fact]
	public void J65_w66_buttons_multitouch_jump_kill()
	{
		// b, with no type set, drives right at 5 while held; j is type 2 at x 3.
		var b = L<SpriteRenderer>(66).gameObject.AddComponent<w66scr>();
		var j = H.Add<BoxCollider2D>("j").gameObject.AddComponent<w66scr>();
		j.type = 2;
		j.transform.position = V(3, 0);
		H.Add<w66scr>("t").type = 5;
		Engine.Frame();
		M(b, "OnMouseDown");
		Assert.Equal(5, Vel.x);
		M(b, "OnMouseUp");
		Assert.Equal(0, Vel.x);
		H.Touch(Ws.ps, H.Go("g"));
		// A touch over j at x 3 makes the grounded hero jump at 10; the same touch left stationary
		// does not jump again.
		Input.touches = new[] { new Touch { position = W(3, 0) } };
		Engine.Frame();
		Assert.Equal(10, Vel.y);
		Rb.velocity = Vector2.zero;
		Input.touches[0].phase = TouchPhase.Stationary;
		Engine.Frame();
		Assert.Equal(0, Vel.y);
		// Contact with j kills the hero, which shows the corpse.
		H.Touch(j, Hero);
		Assert.True(Ws.corpse.activeSelf);
	}

	[Fact]
	public void J66_w67_moving_on_red_kills()
	{
		L<SpriteRenderer>(67).gameObject.AddComponent<w67scr>();
		Engine.Frame();
		// Moving right survives 2.1 but not 2.4, and the death also stops the hero.
		Ws.downRight();
		Engine.Run(2.1f);
		Assert.False(Ws.corpse.activeSelf);
		Engine.Run(0.3f);
		Assert.True(Ws.corpse.activeSelf);
		Assert.Equal(0, Vel.x);
	}

	[Fact]
	public void J67_w68_inverted_controls()
	{
		var s = L<w68scr>(68);
		Engine.Frame();
		// Left plus up gives (4, -4), so both axes are inverted; the next presses give (-4, 4).
		s.dL();
		s.dU();
		Engine.Frame();
		Assert.Equal(V(4, -4), Vel);
		s.uL();
		s.dR();
		s.uU();
		Engine.Frame();
		Assert.Equal(V(-4, 4), Vel);
	}

	[Fact]
	public void J68_w69_long_swipe()
	{
		var s = L<w69scr>(69);
		s.go = Off("m");
		s.ds = D();
		Engine.Run(1.1f);
		Input.Press(0);
		// The menu stays hidden while the pointer visits each of the four points and appears only
		// after the last.
		foreach (var p in new[] { V(100, 500), V(700, 500), V(900, 100), V(900, 500) }) {
			Assert.False(s.go.activeSelf);
			Input.mousePosition = p;
			Engine.Frame();
		}
		Assert.True(s.go.activeSelf);
		s.clkOK();
		Engine.Run(1);
		Assert.Equal(0, Y(s.ds));
	}

	[Fact]
	public void J69_w70_text_controls_ru_or_en()
	{
		var t = L<TextMesh>(70);
		var c = t.gameObject.AddComponent<w70scr>();
		Engine.Frame();
		M(c, "OnMouseDown");
		Assert.Equal(-5, Vel.x);
		Assert.Equal(Color.black, t.color);
		M(c, "OnMouseUp");
		Assert.Equal(0, Vel.x);
		// With "ru" only the ru object is shown; with any other language, here "es", only en is.
		foreach (var l in new[] { "ru", "es" }) {
			LanguageManager.Instance.ChangeLanguage(l);
			var a = H.Add<w70ascr>(l);
			a.ru = Off("r");
			a.en = Off("e");
			Engine.Frame();
			Assert.Equal(l == "ru", a.ru.activeSelf);
			Assert.NotEqual(l == "ru", a.en.activeSelf);
		}
	}

	[Fact]
	public void J70_w71_rotate_in_steps()
	{
		var s = L<w71scr>(71);
		s.tropa = new() { V(0, 0), V(1, 0), V(2, 0) };
		var t = s.transform;
		// Each tuple is a tilt and the expected x index on the three-point path; the sequence
		// moves 0, 1, 2, then back to 1 and leaves a 90-degree rotation.
		foreach (var (x, y, z, at) in new[] { (1, 0, -1, 0), (1, 0, 0, 1), (0, 1, 0, 2), (1, 0, 0, 1) }) {
			Input.acceleration = new Vector3(x, y, z);
			Engine.Run(0.5f);
			Assert.Equal(at, t.position.x);
		}
		Assert.Equal(90, t.eulerAngles.z);
	}

	[Fact]
	public void J71_w73_equal_counts_open()
	{
		var s = L<w73scr>(73);
		var d = s.ds = D();
		// canUndo lets the door close again when the counts stop matching.
		d.canUndo = true;
		s.t1 = H.Add<TextMesh>("1");
		s.t2 = s.t3 = s.eq1 = s.eq2 = H.Add<TextMesh>("2");
		Engine.Frame();
		// One step leaves the counts unequal and the door shut; two more make them equal and open
		// it; a further up closes it.
		s.dLeft();
		Engine.Run(1);
		Assert.Equal(1, Y(d));
		s.dRight();
		s.dUp();
		Engine.Run(1);
		Assert.Equal(0, Y(d));
		s.dUp();
		Engine.Run(1);
		Assert.Equal(1, Y(d));
	}

	[Fact]
	public void J72_w74_unblock_next_restart()
	{
		var s = L<w74scr>(74);
		int n = 0;
		// Counts loads of scene 76; both clkNext and doThis(0) must load it, giving 2.
		Engine.Scenes[76] = () => n++;
		Engine.Frame();
		Ws.ps.isBlock = true;
		s.unblock();
		Assert.False(Ws.ps.isBlock);
		s.clkNext();
		Engine.Frame();
		H.Add<w74scr>("x").doThis(0);
		Engine.Frame();
		Assert.Equal(76, S);
		Assert.Equal(2, n);
	}

	[Fact]
	public void J73_w75_lines_fade()
	{
		var s = L<w75scr>(75);
		// Bit mask for layer 8.
		s.notPaint = 1 << 8;
		s.lineBody = H.Add<Rigidbody2D>("lb").gameObject;
		s.line = H.Add<LineRenderer>("ln").gameObject;
		s.boll = H.Add<SpriteRenderer>("bo").gameObject;
		foreach (var g in new[] { s.lineBody, s.line, s.boll })
			Engine.Asset(g);
		for (int x = 0; x < 3; x++) {
			// Three frames of one touch: phase 0 (Began) at x 0, phase 1 (Moved) at x 1, then
			// Ended at x 2, one unit apart.
			Input.touches = new[] { new Touch { position = W(x, 0), phase = x < 2 ? (TouchPhase)x : TouchPhase.Ended } };
			Engine.Frame();
		}
		var b = GameObject.Find("lb(Clone)");
		// The cloned body's second child holds the drawn line; its third point is (2, 0), and the
		// body has one circle collider per point.
		var lr = b.transform.GetChild(1).GetComponent<LineRenderer>();
		Assert.Equal(V(2, 0), lr.positions[2]);
		Assert.Equal(3, b.GetComponents<CircleCollider2D>().Length);
		Input.touches = new Touch[0];
		// Console output is captured while the line fades, and it must stay empty.
		var log = new System.IO.StringWriter();
		var was = System.Console.Out;
		System.Console.SetOut(log);
		Engine.Run(9.5f);
		System.Console.SetOut(was);
		Assert.Equal("", log.ToString());
		// After 9.5 the end alpha is about 0.5; within one more second the body is destroyed.
		Assert.Equal(0.5f, lr.endColor.a, 1);
		Engine.Run(1);
		Assert.True(b == null);
	}

	[Fact]
	public void J74_w77_tile_puzzle()
	{
		var a = L<w77ascr>(77);
		a.go1 = a.go2 = a.go3 = a.flesh = Off("1");
		a.end = Off("e");
		var ts = new w77scr[16];
		for (int i = 0; i < 16; i++) {
			var c = H.Add<Camera>("c");
			// Each tile's camera sits at (-7.5, -5), and the pointer is at screen centre.
			c.transform.position = V(-7.5f, -5);
			ts[i] = H.Add<BoxCollider2D>("t").gameObject.AddComponent<w77scr>();
			ts[i].transform.parent = c.transform;
		}
		Engine.Frame();
		Input.mousePosition = W(0, 0);
		foreach (var t in ts) {
			Assert.False(a.go1.activeSelf);
			// A press and release without a drag leaves flag false; a drag and release then
			// completes the tile. go1 shows only after all 16 tiles.
			M(t, "OnMouseDown");
			M(t, "OnMouseUp");
			Assert.False(t.flag);
			M(t, "OnMouseDrag");
			M(t, "OnMouseUp");
		}
		Assert.True(a.go1.activeSelf);
		// Moving the hero to x 11 shows the end object.
		Hero.transform.position = V(11, 0);
		Engine.Frame();
		Assert.True(a.end.activeSelf);
	}

	[Fact]
	public void J75_w78_swipe_control()
	{
		L<w78scr>(78);
		H.Touch(Ws.ps, H.Go("g"));
		Engine.Frame();
		Input.Press(0);
		// Each row is a pointer position and the expected velocity: the first sets the start, a
		// 20-pixel move right gives x 5, and a move back left with an upward rise gives (-5, 10).
		foreach (var (x, y, vx, vy) in new[] { (500, 500, 0, 0), (520, 510, 5, 0), (480, 530, -5, 10) }) {
			Input.mousePosition = V(x, y);
			Engine.Frame();
			Assert.Equal(V(vx, vy), Vel);
		}
		Input.Release(0);
		Engine.Frame();
		Assert.Equal(0, Vel.x);
	}

	[Fact]
	public void J76_w79_placed_trigger_fires()
	{
		var s = L<w79scr>(79);
		var g = H.Add<w79ascr>("gol");
		g.mode = 1;
		Engine.Asset(s.gol = g.gameObject);
		s.bl = H.Go("bl");
		s.br = s.bu = H.Go("b");
		Engine.Frame();
		// downLeft hides bl; pressing at one unit right places a w79ascr clone at x 1.
		s.downLeft();
		Assert.False(s.bl.activeSelf);
		Input.mousePosition = W(1, 0);
		Input.Press(0);
		Engine.Frame();
		var t = Object.FindObjectOfType<w79ascr>();
		Assert.Equal(1, t.transform.position.x, 3);
		// When the hero enters the placed trigger, the hero stops; on release bl reappears, the
		// hero moves left at 5, and the placed object is destroyed.
		In(t);
		Engine.Frame();
		Assert.Equal(0, Vel.x);
		Input.Release(0);
		Engine.Frame();
		Assert.True(s.bl.activeSelf);
		Assert.Equal(-5, Vel.x);
		Assert.True(t == null);
	}

	[Fact]
	public void J77_w80_third_touch_opens()
	{
		var s = L<w80scr>(80);
		var d = D();
		Engine.Frame();
		// The door is still shut before each entry, and it opens after the third, which also shows
		// the corpse.
		for (int i = 0; i < 3; i++) {
			Assert.Equal(1, Y(d));
			In(s);
			Engine.Run(1);
		}
		Assert.Equal(0, Y(d));
		Assert.True(Ws.corpse.activeSelf);
	}

	[Fact]
	public void J78_w81_wrap_fade_ending_bomb()
	{
		var w = L<w81scr>(81);
		w.tr = H.Go("o").transform;
		w.tr.position = V(-11, 1);
		w.doit = Off("d");
		var a = H.Add<SpriteRenderer>("a");
		a.gameObject.AddComponent<w81ascr>();
		var c = H.Add<w81cscr>("c");
		var rb = c.gameObject.AddComponent<Rigidbody2D>();
		c.boom = Off("boom");
		c.other = H.Go("x");
		var b = H.Add<SpriteRenderer>("b").gameObject.AddComponent<w81bscr>();
		b.sit1 = b.sit2 = H.Add<SpriteRenderer>("s");
		b.anim = Off("an");
		b.dor = H.Go("dor");
		H.Add<AudioSource>("m").gameObject.AddComponent<MusicScr>();
		Engine.Frame();
		// The first frame moves tr from (-11, 1) to (-10.2, -3.1) and starts the hero right at 5.
		Assert.Equal(V(-10.2f, -3.1f), w.tr.position);
		Assert.Equal(5, Vel.x);
		In(w);
		Assert.True(w.doit.activeSelf);
		// Entering a fades its sprite to alpha 0 within 1.1, and c is launched upward at 7.
		In(a);
		Engine.Run(1.1f);
		Assert.Equal(0, a.color.a);
		Assert.Equal(7, rb.velocity.y);
		c.transform.position = V(2, 0);
		// Touching c shows boom and deactivates c.
		H.Touch(c, Hero);
		Assert.True(c.boom.activeSelf && !c.gameObject.activeSelf);
		M(b, "OnMouseUpAsButton");
		Assert.Equal(0, Vel.x);
		// After 8 the anim object is active, and a press then loads scene 1.
		Engine.Run(8);
		Assert.True(b.anim.activeSelf);
		Input.Press(0);
		Engine.Run(0.1f);
		Assert.Equal(1, S);
	}

	[Fact]
	public void J79_MyScript_help_entries()
	{
		H.Reset();
		var t = H.Add<TextMesh>("t");
		t.gameObject.AddComponent<MyScript>();
		Engine.Frame();
		Assert.StartsWith("\t<data name=\"help_1\" xml:space=\"preserve\">", t.text);
		Assert.Contains("\"help_80\"", t.text);
		// Splitting on "<data" yields 81 pieces: empty text before the first entry plus 80
		// entries, help_1 through help_80.
		Assert.Equal(81, t.text.Split("<data").Length);
	}

	[Fact]
	public void J80_MyConst_angle_dist()
	{
		Assert.Equal(-90, MyConst.getAngle(Vector3.zero, Vector3.up), 3);
		// The same up direction gives -90 by default and 270 with the third argument 1, a full
		// turn apart.
		Assert.Equal(270, MyConst.getAngle(Vector3.zero, Vector3.up, 1), 3);
		// The distance ignores z: from (0, 0, 9) to (3, 4) it is √(9 + 16) = 5 rather than √(9 +
		// 16 + 81).
		Assert.Equal(5, MyConst.dist(new Vector3(0, 0, 9), V(3, 4)));
	}
}
