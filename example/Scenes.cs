/*
 * Builds each scene and truck resource of the game as plain GameObjects carrying their scripts,
 * for EngineHost to load by name. Register gives EngineHost one builder per scene and one maker
 * per resource. Load later runs a builder with Awake held back until the scene is whole, so every
 * field a With setter fills is in place before any script wakes. The helpers stack: Obj makes and
 * places an object, With adds a component and sets its fields, and Gui, Guis, Box, Label and Cam
 * build on those two.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes and resources, built plainly in code in place of the engine's scene files. Art and
/// sound are blank placeholders. Objects are named after the script field that holds them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Twenty-four names: the nine screens, then level1 to level15. Register does not read this
	/// array and builds the same names with its own loops, so the two lists are kept equal by hand.
	/// </summary>
	public static readonly string[] Names = new[] { "TitlePage", "Menu", "SettingsPage", "StorePage", "LevelSelection",
		"TruckSelection", "Loading", "LevelComplete", "LevelFailed" }.Concat(Enumerable.Range(1, 15).Select(i => "level" + i)).ToArray();

	public static void Register()
	{
		EngineHost.RegisterScene("TitlePage", Title);
		EngineHost.RegisterScene("Menu", Menu);
		EngineHost.RegisterScene("SettingsPage", Settings);
		EngineHost.RegisterScene("StorePage", Store);
		EngineHost.RegisterScene("LevelSelection", LevelSelection);
		EngineHost.RegisterScene("TruckSelection", TruckSelection);
		EngineHost.RegisterScene("Loading", Loading);
		EngineHost.RegisterScene("LevelComplete", LevelComplete);
		EngineHost.RegisterScene("LevelFailed", LevelFailed);
		for (int i = 1; i <= 15; i++) EngineHost.RegisterScene("level" + i, Level);
		// The lambda runs later, when Resource first asks for the name, so n is copied inside the
		// loop. Capturing i itself would give every maker the loop's final value, 6. Resource
		// caches what a maker returns, so each maker runs at most once until Reset.
		for (int i = 1; i <= 5; i++) { int n = i; EngineHost.RegisterResource("Truck" + n, () => Truck(n)); }
		foreach (var clip in new[] { "dashSnd", "trainSnd", "buttonSound" }) EngineHost.RegisterResource(clip, () => new AudioClip(clip));
	}

	/// <summary>
	/// Makes a root object, or a child when a parent is given. x, y and z are local, so a child
	/// sits relative to its parent. The tag is assigned only when one is passed.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
	{
		var o = new GameObject(name);
		if (tag != null) o.tag = tag;
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Adds the component and runs the setter on it at once. It returns the component so that calls
	/// can nest, as in Hidden(Gui(...)) or Box(...).gameObject.
	/// </summary>
	static T With<T>(GameObject o, Action<T> set) where T : Component, new()
	{
		var c = o.AddComponent<T>();
		set(c);
		return c;
	}

	/// <summary>A GUITexture centred at (x, y), as fractions of the screen.</summary>
	static GUITexture Gui(string name, float x, float y, GameObject parent, float w = 120, float h = 60) =>
		With<GUITexture>(Obj(name, x, y, 0, parent), t => t.pixelInset = new Rect(-w / 2, -h / 2, w, h));

	/// <summary>
	/// Builds count GUITextures named name1, name2 and so on, with at(i) giving each centre. For
	/// the store, at(i) = (0.15 + 0.175 * i, 0.5) puts btn1 to btn5 at x 0.15, 0.325, 0.5, 0.675
	/// and 0.85.
	/// </summary>
	static GUITexture[] Guis(string name, int count, Func<int, Vector2> at, GameObject parent) =>
		Enumerable.Range(0, count).Select(i => Gui(name + (i + 1), at(i).x, at(i).y, parent)).ToArray();

	/// <summary>
	/// Hides only through a zero alpha. The texture stays enabled, so Commands.Show still lists it
	/// as on, and Commands.Tap still sends a touch to it.
	/// </summary>
	static GUITexture Hidden(GUITexture t) { t.color = new Color(0.5f, 0.5f, 0.5f, 0); return t; }

	/// <summary>
	/// A text at (x, y), at the scene root unless a parent is given; its text starts empty.
	/// </summary>
	static GUIText Label(string name, float x, float y, GameObject parent = null) => Obj(name, x, y, 0, parent).AddComponent<GUIText>();

	/// <summary>
	/// Cameras default to the MainCamera tag, which Camera.main looks for together with being
	/// active and enabled.
	/// </summary>
	static GameObject Cam(string name, float x, float y, float z, string tag = "MainCamera")
	{
		var o = Obj(name, x, y, z, null, tag);
		o.AddComponent<Camera>();
		return o;
	}

	/// <summary>
	/// A box of the given full size centred on the object's position. When either box of an
	/// overlapping pair is a trigger, both sides get OnTriggerEnter in place of OnCollisionEnter.
	/// </summary>
	static Collider Box(GameObject o, float x, float y, float z, bool trigger = false) =>
		With<Collider>(o, c => { c.size = new Vector3(x, y, z); c.isTrigger = trigger; });

	/// <summary>A screen's GUI root, its insets authored for 1280 x 800.</summary>
	static GameObject Ui()
	{
		var root = Obj("gui");
		root.AddComponent<ScreenResolution>();
		return root;
	}

	/// <summary>The full-screen overlay that BgFade fades in on start and out before a scene change.</summary>
	static void Fade()
	{
		// With zero width and height and the transform at (0, 0), the rect is empty and sits at
		// the screen's corner; the alpha of 1 makes the colour opaque black.
		var t = Gui("BgFadeObj", 0, 0, null, 0, 0);
		t.color = new Color(0, 0, 0, 1);
		With<BgFade>(t.gameObject, f => { f.fadeBg = t; f.fadeInTime = 0.5f; f.fadeOutTime = 0.3f; });
	}

	static void Title()
	{
		Cam("mainCamera", 0, 1, -10).AddComponent<MovingCamera>();
		var ui = Ui();
		With<TitlePage>(Obj("TitlePage"), t =>
		{
			t.bg = Gui("bg", 0, 0, ui, 0, 0);
			t.tapToContinue = Gui("tapToContinue", 0.5f, 0.2f, ui, 300, 80);
		});
		Fade();
	}

	static void Menu()
	{
		Cam("mainCamera", 0, 1, -10);
		var ui = Ui();
		With<MenuCs>(Obj("MenuCs"), m =>
		{
			m.title = Gui("title", 0.5f, 0.75f, ui, 600, 150).gameObject;
			m.topStrip = Gui("topStrip", 0.5f, 1.2f, ui, 1280, 80);
			m.bottomStrip = Gui("bottomStrip", 0.5f, -0.2f, ui, 1280, 80);
			// The play, store, settings and more-games buttons start off screen (y -0.3, x -0.3
			// and x 1.3), as the two strips do. Each matching ...Pos field below holds an
			// on-screen spot. While a button is off screen, Commands.Tap refuses it.
			m.playBtn = Gui("playBtn", 0.5f, -0.3f, ui);
			m.storeBtn = Gui("storeBtn", -0.3f, 0.35f, ui);
			m.settingsBtn = Gui("settingsBtn", 1.3f, 0.2f, ui);
			m.mgBtn = Gui("mgBtn", 1.3f, 0.35f, ui);
			m.achBtn = Hidden(Gui("achBtn", 0.1f, 0.15f, ui));
			m.lbBtn = Hidden(Gui("lbBtn", 0.9f, 0.15f, ui));
			// Only these four buttons get MouseDown; the title, the strips and the two hidden
			// buttons do not.
			foreach (var b in new[] { m.playBtn, m.storeBtn, m.settingsBtn, m.mgBtn }) b.gameObject.AddComponent<MouseDown>();
			// These positions are only handed to MenuCs; nothing in this builder moves any object
			// to them.
			m.camPos = new Vector3(0, 1, -8);
			m.topStripPos = new Vector3(0.5f, 0.94f, 0);
			m.bottomStripPos = new Vector3(0.5f, 0.06f, 0);
			m.playBtnPos = new Vector3(0.5f, 0.5f, 0);
			m.storeBtnPos = new Vector3(0.3f, 0.35f, 0);
			m.mgBtnPos = new Vector3(0.7f, 0.35f, 0);
			m.settingsBtnPos = new Vector3(0.5f, 0.2f, 0);
			m.achBtnPos = new Vector3(0.1f, 0.15f, 0);
			m.lbBtnPos = new Vector3(0.9f, 0.15f, 0);
		});
		With<BgSounds>(Obj("menuMusic"), s => { s.a = new AudioClip("menuMusic"); s.vol = 1; });
		Obj("GSConfig").AddComponent<GSConfig>();
		// The more-games icon animations.
		var sprites = Enumerable.Range(1, 5).Select(i => new Sprite { name = "icon" + i }).ToArray();
		// The four icons stand in world space at x 2, 4, 6 and 8, not under the GUI root.
		// arrowImg, at local x 1.08, ends at world x 3.08.
		var type1 = Obj("type1", 2, 0, 0);
		type1.AddComponent<SpriteRenderer>();
		With<type1Script>(type1, s => { s.arrowImg = Obj("arrowImg", 1.08f, 0, 0, type1); s.type1SpirteList = sprites.Take(4).ToArray(); });
		Obj("type2", 4, 0, 0).AddComponent<type2script>();
		var type3 = Obj("type3", 6, 1, 0);
		With<type3Script>(type3, s =>
		{
			s.type3Spark1 = Obj("type3Spark1", -1, 0, 0, type3);
			s.type3Spark2 = Obj("type3Spark2", 1, 0, 0, type3);
			s.MGIcon = Obj("MGIcon", 0, 0, 0, type3);
		});
		var type4 = Obj("type4", 8, 0, 0);
		type4.AddComponent<SpriteRenderer>();
		With<type4Script>(type4, s => s.type4SpirteList = sprites);
		Fade();
	}

	static void Settings()
	{
		var ui = Ui();
		With<SettingsPage>(Obj("SettingsPage"), s =>
		{
			s.Bg = Gui("Bg", 0, 0, ui, 0, 0);
			s.homeBtn = Gui("homeBtn", 0.1f, 0.9f, ui);
			s.soundBtn = Gui("soundBtn", 0.5f, 0.55f, ui);
			s.mgBtn = Gui("mgBtn", 0.5f, 0.35f, ui);
			s.closeBtn = Gui("closeBtn", 0.9f, 0.9f, ui);
		});
		Fade();
	}

	static void Store()
	{
		var ui = Ui();
		// The page is split between two scripts: Store holds the background and the close button,
		// and JStore holds the five product buttons. storeObj points back at JStore's own object.
		With<Store>(Obj("Store"), s => { s.Bg = Gui("Bg", 0, 0, ui, 0, 0); s.closeBtn = Gui("closeBtn", 0.9f, 0.9f, ui); });
		var b = Guis("btn", 5, i => new Vector2(0.15f + 0.175f * i, 0.5f), ui);
		With<JStore>(Obj("storeObj"), j =>
		{
			j.storeObj = j.gameObject;
			j.btn1 = b[0]; j.btn2 = b[1]; j.btn3 = b[2]; j.btn4 = b[3]; j.btn5 = b[4];
		});
		Fade();
	}

	static void LevelSelection()
	{
		var ui = Ui();
		// Five buttons to a row: i % 5 picks the column and i / 5 the row. For example, i = 7 sits
		// at (0.2 + 0.15 * 2, 0.7 - 0.2 * 1) = (0.5, 0.5). levels and levelsL share each spot.
		Func<int, Vector2> at = i => new Vector2(0.2f + 0.15f * (i % 5), 0.7f - 0.2f * (i / 5));
		With<LevelSelection>(Obj("LevelSelection"), l =>
		{
			l.Bg = Gui("Bg", 0, 0, ui, 0, 0);
			l.backBtn = Gui("backBtn", 0.08f, 0.92f, ui);
			l.levels = Guis("levels", 15, at, ui);
			l.levelsL = Guis("levelsL", 15, at, ui);
		});
		Fade();
	}

	/// <summary>The garage: five truck models in a row, a camera spot before each.</summary>
	static void TruckSelection()
	{
		// The camera starts on the spot of posses1, (0, 1.5, 0).
		var cam = Cam("cam", 0, 1.5f, 0);
		var ui = Ui();
		With<TruckSelection>(Obj("TruckSelection"), t =>
		{
			t.cam = cam;
			t.swipeSound = new AudioClip("swipeSound");
			// Truck i stands at x 20 * (i - 1), so x 0 to 80, and z 12; each truck is a 4 by 3 by
			// 8 box. posses i has the same x at z 0, twelve units back along z.
			t.allTrucks = Enumerable.Range(1, 5).Select(i => Box(Obj("truck" + i, 20 * (i - 1), 1.5f, 12), 4, 3, 8).gameObject).ToArray();
			t.posses = Enumerable.Range(1, 5).Select(i => Obj("posses" + i, 20 * (i - 1), 1.5f, 0)).ToArray();
			// All five detail panels share one place, (0.8, 0.75).
			t.allDetails = Enumerable.Range(1, 5).Select(i => Gui("allDetails" + i, 0.8f, 0.75f, ui, 300, 150).gameObject).ToArray();
			t.moneyTxt = Label("moneyTxt", 0, 0, ui);
			With<ScaleFonts>(t.moneyTxt.gameObject, f => { f.ratio = 40; f.offset = new Vector2(0.05f, 0.92f); });
			t.backBtn = Gui("backBtn", 0.08f, 0.08f, ui);
			t.nextBtn = Gui("nextBtn", 0.92f, 0.5f, ui);
			t.PreBtn = Gui("PreBtn", 0.08f, 0.5f, ui);
			t.buyBtn = Gui("buyBtn", 0.5f, 0.1f, ui);
			t.notEnoughMoney = Hidden(Gui("notEnoughMoney", 0.5f, 0.3f, ui, 400, 80));
			// No cost is set for truck 1.
			t.truck2Cost = 5000; t.truck3Cost = 10000; t.truck4Cost = 20000; t.truck5Cost = 40000;
		});
		Fade();
	}

	static void Loading()
	{
		var ui = Ui();
		// bg is shared: Loading and loadRotater both hold it. No Fade overlay is added to this
		// screen or to the levels.
		var bg = Gui("bg", 0, 0, ui, 0, 0);
		With<Loading>(Obj("Loading"), l => { l.bg = bg; l.wheelTexture = new Texture2D(); });
		Gui("wheelbase", 0, 0, ui, 0, 0);
		With<loadRotater>(Obj("loadRotater", 0.5f, 0.3f, 0), r => { r.bg = bg.gameObject; r.loadingTxt = Obj("loadingTxt", 0.5f, 0.2f, 0).AddComponent<TextMesh>(); });
	}

	static GUIText ScoreText(string name, float y, GameObject ui)
	{
		// The label itself sits at (0, 0). Its place is passed to ScaleFonts as offset (x 0.45 and
		// the given y), with ratio 40.
		var t = Label(name, 0, 0, ui);
		With<ScaleFonts>(t.gameObject, f => { f.ratio = 40; f.offset = new Vector2(0.45f, y); });
		return t;
	}

	static void LevelComplete()
	{
		var ui = Ui();
		With<LevelComplete>(Obj("LevelComplete"), c =>
		{
			c.bg = Gui("bg", 0, 0, ui, 0, 0);
			// The five bottom buttons start below the screen at y -0.3, from x 0.1 to 0.9 in steps
			// of 0.2.
			c.mgBtn = Gui("mgBtn", 0.1f, -0.3f, ui);
			c.homeBtn = Gui("homeBtn", 0.3f, -0.3f, ui);
			c.nextBtn = Gui("nextBtn", 0.5f, -0.3f, ui);
			c.replyBtn = Gui("replyBtn", 0.7f, -0.3f, ui);
			c.fbBtn = Gui("fbBtn", 0.9f, -0.3f, ui);
			c.achBtn = Hidden(Gui("achBtn", 0.1f, 0.9f, ui));
			c.lbBtn = Hidden(Gui("lbBtn", 0.9f, 0.9f, ui));
			c.levelScoreTxt = ScoreText("levelScoreTxt", 0.65f, ui);
			c.totalScoreTxt = ScoreText("totalScoreTxt", 0.55f, ui);
			c.totalMoney = ScoreText("totalMoney", 0.45f, ui);
		});
		Fade();
	}

	static void LevelFailed()
	{
		var ui = Ui();
		With<LevelFailed>(Obj("LevelFailed"), f =>
		{
			f.bg = Gui("bg", 0, 0, ui, 0, 0);
			f.retryBtn = Gui("retryBtn", 0.5f, -0.3f, ui);
			// Home starts left of the screen, mg right of it, and retry below it.
			f.homeBtn = Gui("homeBtn", -0.3f, 0.25f, ui);
			f.mgBtn = Gui("mgBtn", 1.3f, 0.25f, ui);
			f.achBtn = Hidden(Gui("achBtn", 0.1f, 0.9f, ui));
			f.lbBtn = Hidden(Gui("lbBtn", 0.9f, 0.9f, ui));
		});
		Fade();
	}

	static GameObject Animated(string name, float x, float z)
	{
		var o = Obj(name, x, 0, z);
		o.AddComponent<Animator>().enabled = false;
		return o;
	}

	static Collider Trigger(string name, float z) => Box(Obj(name, 0, 0, z), 10, 5, 2, true);

	/// <summary>
	/// The one layout of all fifteen levels. The road runs from the spawn point at the origin along +z,
	/// past trainTrigger (z 40), signalOpen (60) and a yawAngleTrigger (80), to the parking triggers back
	/// (131) and front (150): the truck parks at z 145.5 to 146.5. The obstacle stands off the road at
	/// (20, 0, 60); car1 waits behind the trailer at z -40; the AI car's route and the walker's markers run
	/// beside the road at x -40 and x -20.
	/// </summary>
	static void Level()
	{
		var mainCamera = Cam("mainCamera", 0, 5, -12);
		mainCamera.AddComponent<CarCameras>();
		// The driver's camera is tagged driverCam and disabled, so Camera.main finds only
		// mainCamera.
		Cam("driverCam", 0, 2, 1, "driverCam").GetComponent<Camera>().enabled = false;
		var controls = Obj("mobileControls");
		With<MobileControlResolution>(controls, c =>
		{
			c.ScreenWidth = 1280; c.ScreenHeight = 800;
			c.breakSound = new AudioClip("breakSound");
			c.accelBtn = Gui("accelBtn", 0.92f, 0.12f, controls);
			c.backBtn = Gui("backBtn", 0.78f, 0.12f, controls);
			c.handBreak = Gui("handBreak", 0.64f, 0.12f, controls);
			c.optionBtn = Gui("optionBtn", 0.08f, 0.5f, controls);
			c.gearUp = Gui("gearUp", 0.08f, 0.32f, controls);
			c.gearDown = Gui("gearDown", 0.08f, 0.14f, controls);
			c.pauseBtn = Gui("pauseBtn", 0.94f, 0.92f, controls);
			c.camBtn = Gui("camBtn", 0.82f, 0.92f, controls);
			c.speedTxt = Label("speedTxt", 0.5f, 0.05f, controls);
		});
		// The pause root sits at y 2, and its children's positions are local. closeBtn, at (0.5,
		// 0.6), therefore ends at screen fraction (0.5, 2.6), above the screen, where Commands.Tap
		// refuses it until the root moves.
		var pause = Obj("pausePage", 0, 2, 0);
		With<GamePause>(pause, p =>
		{
			p.bg = Gui("bg", 0, 0, pause, 0, 0);
			p.closeBtn = Gui("closeBtn", 0.5f, 0.6f, pause);
			p.homeBtn = Gui("homeBtn", 0.35f, 0.4f, pause);
			p.resetBtn = Gui("resetBtn", 0.5f, 0.4f, pause);
			p.mgBtn = Gui("mgBtn", 0.65f, 0.4f, pause);
		});
		With<Timer>(Obj("timer"), t =>
		{
			t.timesUpSound = new AudioClip("timesUpSound");
			// timeUpDisplay starts above the screen, at y 2.5.
			t.timeUpDisplay = Gui("timeUpDisplay", 0.35f, 2.5f, null, 400, 100);
			t.timerGui = Label("timerGui", 0.5f, 0.95f);
		});
		With<BGOtherH>(Obj("levelSound"), s => { s.a = new AudioClip("levelSound"); s.bgLoop = true; });

		// Each road trigger is 10 wide, 5 high and 2 deep, so along z it covers its position plus
		// or minus 1; back, for example, covers z 130 to 132.
		Trigger("trainTrigger", 40);
		Trigger("signalOpen", 60);
		var yaw = Trigger("yawAngleTrigger", 80).gameObject;
		yaw.tag = "yawAngleTrigger";
		yaw.AddComponent<yawAngleTrigger>().yawAngle = 30;
		Trigger("back", 131);
		Trigger("front", 150);

		var route = Obj("wayPoints");
		route.AddComponent<WayPoints>().wayPointsId = 1;
		// Waypoints are named 1, 2 and 3 and are triggers tagged wayPoint. They stand at x -40 and
		// z 40 * i - 20, which gives 20, 60 and 100.
		var points = Enumerable.Range(1, 3).Select(i => Box(Obj(i.ToString(), -40, 0, 40 * i - 20, null, "wayPoint"), 6, 4, 2, true).gameObject).ToArray();
		var ai = Obj("AiCar", -40, 0, 0, null, "AI");
		Box(ai, 2, 1.5f, 4);
		With<AiCar>(ai, a =>
		{
			// currentObjectId 1 matches wayPointsId 1 on the route built above.
			a.currentObjectId = 1; a.wayPoints = route; a.movingPoints = points;
			a.mainBody = ai; a.carBody = Obj("carBody", 0, 0, 0, ai);
			// For wheel i, x is -1 for wheels 1 and 2 and +1 for wheels 3 and 4; z is +1.5 for the
			// even ones and -1.5 for the odd. wheels2, for example, is at (-1, -0.5, 1.5).
			a.wheels = Enumerable.Range(1, 4).Select(i => Obj("wheels" + i, i < 3 ? -1 : 1, -0.5f, i % 2 == 0 ? 1.5f : -1.5f, ai)).ToArray();
			a.movementSpeed = 8; a.rotationSpeed = 90;
		});
		// The walker's markers are triggers tagged AiCollider, at x -20 and z 10, 20 and 30.
		var markers = Enumerable.Range(1, 3).Select(i => Box(Obj("movingPoints" + i, -20, 0, 10 * i, null, "AiCollider"), 2, 2, 2, true).gameObject).ToArray();
		var walker = Obj("walker", -20, 0, 0);
		walker.AddComponent<Animator>();
		Box(walker, 1, 2, 1);
		With<AiTest>(walker, w => { w.movingPoints = markers; w.movementSpeed = 3; w.rotationSpeed = 180; });
		var obstacle = Obj("obstacle", 20, 0, 60);
		Box(obstacle, 4, 4, 4);
		// crashZone, a trigger twice the obstacle's width, shares the obstacle's root. Contacts
		// never pairs the two, so only objects under other roots set it off.
		var crash = Obj("crashZone", 0, 0, 0, obstacle);
		Box(crash, 8, 5, 8, true);
		With<OnCrash>(crash, c => { c.messageTo = "AiCar"; c.MessageWhat = "RePosAi"; });

		// car1 carries AxisCarController, which Commands.Drive checks before it moves the car.
		var car1 = Obj("car1", 0, 0, -40, null, "Player");
		car1.AddComponent<CarDynamics>(); car1.AddComponent<Drivetrain>(); car1.AddComponent<AxisCarController>();
		car1.AddComponent<Axles>(); car1.AddComponent<MobileCarController>();
		car1.AddComponent<Rigidbody>().mass = 950;
		Box(car1, 2, 1.5f, 4);
		car1.AddComponent<CarFrontCheck>();

		// The instructions texture starts disabled, so Commands.Show leaves it out of its list of
		// what is on.
		var intro = Gui("gameInstructions1", 0.5f, 0.5f, null, 500, 300);
		intro.enabled = false;
		With<GameManager>(Obj("GameManager"), g =>
		{
			g.currentLevelScore = 500; g.levelMinutes = 1; g.levelSeconds = 0;
			g.pausePage = pause; g.mobileControls = controls; g.mainCamera = mainCamera;
			g.truckPos = Obj("truckPos");
			g.train = Animated("train", 30, 40);
			g.signalFront = Animated("signalFront", 6, 58);
			g.signalBack = Animated("signalBack", -6, 62);
			g.car1 = car1;
			g.introTxt = Label("introTxt", 0.5f, 0.6f);
			g.gameInstructions = new[] { intro };
		});
	}

	/// <summary>
	/// Truck1 to Truck5: the truck with its front check, and the trailer with the back check, the doors,
	/// the goods and the trigger that car1 is driven into. They differ only in mass.
	/// </summary>
	static GameObject Truck(int n)
	{
		// Resource builds this once per name. It then marks the whole tree as an asset and takes
		// it out of the scene's objects and scripts.
		var truck = Obj("PlayerTruck", 0, 0, 0, null, "PlayerTruck");
		Box(truck, 2.5f, 3, 5);
		// Mass runs from 6000 for Truck1 to 10000 for Truck5.
		truck.AddComponent<Rigidbody>().mass = 5000 + 1000 * n;
		truck.AddComponent<CharacterJoint>();
		truck.AddComponent<CarDynamics>(); truck.AddComponent<Drivetrain>(); truck.AddComponent<Axles>();
		truck.AddComponent<AxisCarController>(); truck.AddComponent<MobileCarController>();
		truck.AddComponent<CollisionCheck>(); truck.AddComponent<TrainObstacle>();
		var front = Obj("frontCheck", 0, 0, 3, truck);
		Box(front, 1, 1, 1);
		front.AddComponent<TruckFrontCheck>();
		// The trailer is a child of the truck, so every part here shares the truck's root and
		// Contacts never pairs two of them. Their boxes meet only objects of other roots, such as
		// car1 or the road triggers.
		var trailer = Obj("PlayerTrailer", 0, 0, -9, truck, "PlayerTrailer");
		Box(trailer, 2.5f, 3, 12);
		trailer.AddComponent<Rigidbody>(); trailer.AddComponent<AxisCarController>(); trailer.AddComponent<MobileCarController>();
		// With no rotation or scale, backCheck sits 15 behind the truck's origin (-9, then -6),
		// and frontCheck sits 3 ahead of it. The half-sizes add up to 1.5 along z, so backCheck
		// overlaps back for truck z 144.5 to 147.5, and frontCheck overlaps front for truck z
		// 145.5 to 148.5.
		var back = Obj("backCheck", 0, 0, -6, trailer);
		Box(back, 1, 1, 1);
		back.AddComponent<TruckBackCheck>();
		Obj("PlayerTruckDoor", 0, 0, -6, trailer, "TruckDoor").AddComponent<Animator>().enabled = false;
		Obj("PlayerGoods", 0, 0, 0, trailer, "Goods");
		Obj("PlayerTrailerAnim", 0, 0, 0, trailer, "PlayerTrailerAnim").AddComponent<Animation>();
		// truckTrigger sits 14 behind the truck's origin, inside the trailer's box.
		Box(Obj("truckTrigger", 0, 0, -5, trailer), 2, 2, 2, true);
		Obj("baseStopper", 0, 0, -5.5f, trailer).AddComponent<MeshRenderer>().enabled = false;
		return truck;
	}
}
