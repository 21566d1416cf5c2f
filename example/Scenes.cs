// The engine's part of loading scenes: when SceneManager.sceneLoaded reports a scene, this builds
// the objects the scene file would hold (names, components, Inspector references, UI wiring).
// No game logic lives here. The tests build their scenes through this same class.
using System;
using System.Collections.Generic;
using System.Reflection;
using Stubs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	// Told the name of each scene once its objects are built (the example prints it).
	public static Action<string> Loaded;

	// The music object TitleScreen instantiates (a prefab, made once per game).
	public static GameObject MusicPrefab;

	static bool keptMade;
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	// A new game at scene (Host.Reset(dataDir)). One frame loads and builds the first scene (its
	// scripts wake at its end); a second frame runs their Start and first Update, so the scene is
	// ready for clicks. The data folder is made as the platform would have it. beforeLoad runs
	// after the reset and before the load (e.g. to set Host.Platform, PlayerPrefs or a gamepad).
	public static void Start(string scene, string dataDir, Action beforeLoad = null)
	{
		System.IO.Directory.CreateDirectory(dataDir);
		Host.Reset(dataDir);
		keptMade = false;
		if (beforeLoad != null) beforeLoad();
		SceneManager.sceneLoaded += (s, mode) => Build(s.name);
		SceneManager.LoadScene(scene);
		Host.Frame();
		Host.Frame();
	}

	// The sceneLoaded handler: the objects of that scene (and, with the first scene, the kept ones).
	public static void Build(string scene)
	{
		made.Clear();
		if (!keptMade) { keptMade = true; Kept(); }
		if (scene == "Intro") Intro();
		else if (scene == "Main Menu") MainMenu();
		else if (scene == "Credits" || scene == "LP2 Credits") Credits(scene);
		else if (IsLevel(scene)) Level(scene);
		else Host.Log("(the example has no objects for scene " + scene + ")");
		if (Loaded != null) Loaded(scene);
	}

	public static bool IsLevel(string scene)
	{
		for (int w = 1; w <= 9; w++) for (int l = 1; l <= 10; l++) if (scene == "W" + w + "L" + l) return true;
		for (int l = 1; l <= 30; l++) if (scene == "LP1L" + l || (l <= 10 && scene == "LP2L" + l)) return true;
		return false;
	}

	// ---- Host helpers (the example's steps and the tests) ----

	// An active object by name (as GameObject.Find), or a "Parent/Child" path under an active root.
	public static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g || !name.Contains('/')) return g;
		int cut = name.IndexOf('/');
		GameObject root = GameObject.Find(name.Substring(0, cut));
		Transform t = root ? root.transform.Find(name.Substring(cut + 1)) : null;
		return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
	}

	static GameObject Need(string name)
	{
		GameObject g = Find(name);
		if (!g) throw new ArgumentException("No active object named " + name);
		return g;
	}

	// Clicks a UI object: a Button runs its onClick (only while interactable), a Toggle flips.
	// False when the button is not interactable.
	public static bool Click(string name)
	{
		GameObject g = Need(name);
		Button button = g.GetComponent<Button>();
		Toggle toggle = g.GetComponent<Toggle>();
		if (button != null)
		{
			if (!button.interactable || !button.enabled) { Host.Log("(" + name + " is not interactable)"); return false; }
			button.onClick.Invoke();
		}
		else if (toggle != null) toggle.isOn = !toggle.isOn;
		else throw new ArgumentException(name + " has no Button or Toggle");
		return true;
	}

	// Sets a Slider or a Dropdown as a player would (only while interactable; its onValueChanged
	// fires on a change). False when it is not interactable.
	public static bool Set(string name, float value)
	{
		GameObject g = Need(name);
		Slider slider = g.GetComponent<Slider>();
		Dropdown dropdown = g.GetComponent<Dropdown>();
		Selectable widget = (Selectable)slider ?? dropdown;
		if (widget == null) throw new ArgumentException(name + " has no Slider or Dropdown");
		if (!widget.interactable || !widget.enabled) { Host.Log("(" + name + " is not interactable)"); return false; }
		if (slider != null) slider.value = value;
		else dropdown.value = (int)value;
		return true;
	}

	// The contact physics would deliver between the objects named a and b (see Host.Touch).
	public static void Touch(string a, string b, Vector2 relativeVelocity = default(Vector2), string phase = "Enter")
	{
		Host.Touch(Need(a), Need(b), relativeVelocity, phase);
	}

	// ---- Building blocks ----

	// A new object with those components, under parent.
	public static GameObject Make(string name, GameObject parent = null, params Type[] components)
	{
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		MethodInfo add = typeof(GameObject).GetMethod("AddComponent");
		foreach (Type t in components) add.MakeGenericMethod(t).Invoke(g, null);
		made[name] = g;
		return g;
	}

	// The object of this scene made under that name (active or not), or one of its components.
	static GameObject O(string name) { return made[name]; }
	static T C<T>(string name) where T : class { return made[name].GetComponent<T>(); }

	// Inspector fields by name: Refs(target, "field", value, "field2", value2, ...).
	static void Refs(object target, params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2)
		{
			FieldInfo f = target.GetType().GetField((string)pairs[i]);
			if (f == null) throw new MissingFieldException(target.GetType().Name, (string)pairs[i]);
			f.SetValue(target, pairs[i + 1]);
		}
	}

	// Blank placeholder clips for every AudioClip field left empty.
	static void Clips(Component target)
	{
		foreach (FieldInfo f in target.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip) && f.GetValue(target) == null) f.SetValue(target, Clip(f.Name));
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	// A looping music source, playing from the start as the scene has it.
	static void Music(GameObject g, string clip)
	{
		AudioSource source = g.GetComponent<AudioSource>();
		source.clip = Clip(clip);
		source.loop = true;
		source.Play();
	}

	static GameObject Button(string name, GameObject parent, Action click)
	{
		GameObject g = Make(name, parent, typeof(Image), typeof(Button));
		if (click != null) g.GetComponent<Button>().onClick.AddListener(click);
		return g;
	}

	static void Buttons(GameObject parent, params (string name, Action click)[] list)
	{
		foreach (var b in list) Button(b.name, parent, b.click);
	}

	static GameObject Text(string name, GameObject parent, float alpha = 1)
	{
		GameObject g = Make(name, parent, typeof(Text));
		g.GetComponent<Text>().color = new Color(1, 1, 1, alpha);
		return g;
	}

	static void At(GameObject g, float x, float y) { g.transform.localPosition = new Vector3(x, y, 0); }

	// ---- Scenes ----

	// Made once, with the first scene, and kept for the whole game by their own scripts.
	static void Kept()
	{
		Make("Save Progress", Make("Save Progress Holder"), typeof(SaveProgress));
		Make("Player Controls Manager", null, typeof(PlayerControlsManager));
		Make("TrophieManager", null, typeof(TrophieManager));
		MusicPrefab = Host.Prefab("Music");
		MusicPrefab.AddComponent<AudioSource>().loop = true;
		Clips(MusicPrefab.AddComponent<MusicControl>());
	}

	static void Intro()
	{
		Make("Fade Away", null, typeof(Image), typeof(ScreenFade));
		Make("Text", null, typeof(Text)).GetComponent<Text>().enabled = false;
		Make("Intro Audio", null, typeof(AudioSource), typeof(IntroAudio)).GetComponent<AudioSource>().clip = Clip("Intro");
		Make("Logo", null, typeof(LogoScript));
	}

	static void MainMenu()
	{
		GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(MainMenu43Support));
		Make("Metaball Camera", null, typeof(Camera));
		Make("EventSystem", null, typeof(EventSystem));
		Music(Make("Menu Music", null, typeof(AudioSource)), "Menu Music");
		Make("Save Data Writer", null, typeof(SaveDataWriter));
		Make("Achievement Check", null, typeof(AchievementCheckScript)); // after the writer: checks the loaded progress
		Make("UI", null, typeof(GameJolt.UI.Manager));
		for (int i = 1; i <= 3; i++) Make("Primary Color " + i, null, typeof(SpriteRenderer));

		// The title canvas; TitleScreen starts before the screens and the level select below.
		GameObject canvas = Make("Canvas", null, typeof(CanvasScaler), typeof(TitleScreen));
		TitleScreen ts = canvas.GetComponent<TitleScreen>();
		GameObject title = Make("Title Screen", canvas);
		Buttons(title, ("Start Button", ts.StartButton), ("Extras Button", ts.ExtrasButtonFunctionActivationFunction),
			("Settings Button", ts.SettingsButtonFunctionActivationFunction), ("Credits Button", ts.CreditsButtonFunctionActivationFunction),
			("Exit Button", ts.ExitButton), ("Sign In GameJolt", ts.LogInGameJolt));
		Buttons(Make("Social Buttons Parent", title), ("Discord Button", ts.DiscordButton),
			("Twitter Button", ts.TwitterButton), ("Tumblr Button", ts.TumblrButton));
		for (int i = 1; i <= 4; i++) Make("Section " + i, title);
		Buttons(Make("Credits Screen", canvas), ("Credits Back Button", ts.CreditsBackButtonFunctionActivationFunction));
		Buttons(Make("Extras Screen", canvas), ("Test Levels Button", null), ("Extras Back Button", ts.ExtrasBackButtonFunctionActivationFunction));
		Settings(canvas, ts);
		KeyMapping(canvas, ts);
		GameObject notice = Make("Unlock Notification", canvas);
		notice.transform.localScale = Vector3.zero;
		Button("Unlock Notification Done Button", notice, ts.DestroyUnlockNotification);

		LevelSelect(ts, camera);

		Refs(ts, "levelSelectCanvas", O("Level Select Canvas"), "levelSelectBG", C<Image>("Level Select BG"),
			"musicObject", MusicPrefab, "unlockNotification", notice);
		foreach (var f in new[] { ("levelListDefault", "Level List Default"), ("levelListCompanion", "Level List Companion"),
			("levelListReset", "Level List Reset"), ("worldList", "World List"), ("worldListCompanion", "World List Companion"),
			("worldListReset", "World List Reset"), ("packList", "Pack List"), ("worldInfo", "World Info"), ("titleScreen", "Title Screen"),
			("creditsScreen", "Credits Screen"), ("settingsScreen", "Setting Screen"), ("keyMappingScreen", "Key Mapping Screen"),
			("extrasScreen", "Extras Screen") })
			Refs(ts, f.Item1, C<RectTransform>(f.Item2));
	}

	static void Settings(GameObject canvas, TitleScreen ts)
	{
		GameObject screen = Make("Setting Screen", canvas, typeof(SettingsScreenScript));
		SettingsScreenScript ss = screen.GetComponent<SettingsScreenScript>();
		Make("Resolution Dropdown", screen, typeof(Dropdown)).GetComponent<Dropdown>().onValueChanged.AddListener(v => ss.UpdateWindowSettings());
		foreach (var s in new (string name, float min, float max, Action changed)[] {
			("Target FPS Slider", 10, 61, ss.UpdateFPSSettings), ("Cat Light Accuracy Slider", 1, 10, ss.UpdateLightDetailSetting),
			("Main Volume Slider", 0, 100, ss.UpdateMainVolumeSetting), ("Music Volume Slider", 0, 100, ss.UpdateMusicVolumeSetting) })
		{
			Slider slider = Make(s.name, screen, typeof(Slider)).GetComponent<Slider>();
			slider.minValue = s.min;
			slider.maxValue = s.max;
			Action changed = s.changed;
			slider.onValueChanged.AddListener(v => changed());
		}
		foreach (string t in new[] { "Target FPS", "Cat Light Accuracy", "Main Volume", "Music Volume" }) Text(t + " Display Text", screen);
		// Each toggle starts as the script's field starts (the handlers flip the field).
		foreach (var t in new (string name, bool on, Action changed)[] {
			("Fullscreen Toggle", false, ss.ToggleFullscreen), ("Vsync Toggle", false, ss.ToggleVsync),
			("Metaballs Toggle", true, ss.ToggleMetaballs), ("Magnets Toggle", true, ss.ToggleMagnets),
			("Fog Toggle", true, ss.ToggleFog), ("Lava Fog Toggle", true, ss.ToggleLavaFog), ("Bloom Toggle", true, ss.ToggleBloom),
			("Companion Vignette Toggle", true, ss.ToggleCompanionVignette), ("Companion Bloom Toggle", true, ss.ToggleCompanionBloom),
			("Companion Sun Shafts Toggle", true, ss.ToggleCompanionSunShafts), ("Mute Toggle", false, ss.ToggleMute),
			("Menu Animations Toggle", true, ss.ToggleMenuAnimations) })
		{
			Toggle toggle = Make(t.name, screen, typeof(Toggle)).GetComponent<Toggle>();
			toggle.isOn = t.on;
			Action changed = t.changed;
			toggle.onValueChanged.AddListener(v => changed());
		}
		Buttons(screen, ("Apply Button", ss.CloseButton), ("Privacy Policy Button", ss.PrivacyPolicyButton),
			("Key Mapping Button", ts.KeyMappingButtonFunctionActivationFunction));
		Refs(ss, "musicVolumeSelector", C<Slider>("Music Volume Slider"));
	}

	static void KeyMapping(GameObject canvas, TitleScreen ts)
	{
		GameObject screen = Make("Key Mapping Screen", canvas, typeof(KeyMappingScreen));
		At(screen, 0, TitleScreen.screenAwayYAxis);
		KeyMappingScreen km = screen.GetComponent<KeyMappingScreen>();
		// Start looks the manager up only off mobile; on mobile it reads this reference.
		Refs(km, "pcm", GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>());
		GameObject keyboard = Make("Keyboard Stuff", screen), controller = Make("Controller Stuff", screen);
		Make("Pause Key Main Title", keyboard);
		foreach (string action in new[] { "Left", "Right", "Jump", "Liquid", "Steam", "Switch", "Summon", "Pause" })
		{
			string a = action.ToLower();
			foreach (string kind in new[] { "Main", "Secondary" })
			{
				string field = a + "KeyboardKeyCode" + (kind == "Main" ? "" : "Secondary");
				GameObject button = Button(action + " Key " + kind + " Parent", keyboard, () => km.SelectKeyMapping(field));
				Refs(km, a + "KeyboardDisplay" + (kind == "Main" ? "" : "Secondary"), Text(action + " Key " + kind + " Text", button).GetComponent<Text>());
			}
			if (a == "left" || a == "right") continue;
			GameObject pad = Button(action + " Controller Parent", controller, () => km.SelectButtonMapping(a + "ButtonController"));
			Refs(km, a + "ButtonControllerDisplay", Text(action + " Controller Text", pad).GetComponent<Text>());
		}
		Buttons(screen, ("Select Keyboard Mappings Button", () => km.SwitchControlEdit("Keyboard")),
			("Select Controller Mappings Button", () => km.SwitchControlEdit("Controller")),
			("Mapping Apply Button", ts.KeyMappingBackButtonFunctionActivationFunction));
		Text("Mapping Warning", screen);
		Text("XInput Warning", screen);
	}

	static void LevelSelect(TitleScreen ts, GameObject camera)
	{
		GameObject canvas = Make("Level Select Canvas", null, typeof(UIColors), typeof(LevelSelectMenu));
		UIColors colors = canvas.GetComponent<UIColors>();
		LevelSelectMenu menu = canvas.GetComponent<LevelSelectMenu>();
		Make("Level Select BG", canvas, typeof(Image)).GetComponent<Image>().color = new Color(0, 0, 0, 0);
		GameObject packs = Make("Pack List", canvas);
		At(packs, -1000, 0);
		Action[] packHandlers = { ts.SelectDefaultPack, ts.SelectCompanionPack, ts.SelectResetPack };
		for (int p = 0; p < 3; p++)
		{
			GameObject button = Button("Level Pack " + p + " Button", packs, packHandlers[p]);
			Text("Level Pack " + p + " Button Text", button);
			Refs(colors, "levelPack" + p + "ButtonImage", button.GetComponent<Image>());
		}
		Refs(colors, "packSelectBackground", Make("Pack Select Background", packs, typeof(Image)).GetComponent<Image>(), "mainCamera", camera);
		// The three packs: world list, level list, world buttons (with the world each one shows).
		foreach (var pack in new (string suffix, string levels, string level, string world, int[] worlds)[] {
			("", "Default", "Level ", "World {0} Button", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }),
			(" Companion", "Companion", "Companion Level ", "World {0} Companion Button", new[] { 10, 20, 30 }),
			(" Reset", "Reset", "Reset Level ", "World {0} Reset Button", new[] { 40 }) })
		{
			string field = pack.suffix.Trim();
			GameObject worlds = Make("World List" + pack.suffix, canvas), levels = Make("Level List " + pack.levels, canvas);
			At(worlds, 1000, 0);
			At(levels, pack.levels == "Default" ? -700 : -1000, 0);
			Refs(colors, "worldSelectBackground" + field, Make("World Select Background" + pack.suffix, worlds, typeof(Image)).GetComponent<Image>());
			for (int i = 0; i < pack.worlds.Length; i++)
			{
				int world = pack.worlds[i];
				GameObject button = Button(string.Format(pack.world, i + 1), worlds, () => menu.ChangeWorld(world));
				if (field != "Reset") Refs(colors, "world" + (i + 1) + field + "Image", button.GetComponent<Image>());
			}
			for (int n = 1; n <= 10; n++)
			{
				int number = n;
				Refs(colors, "level" + n + field + "Image", Button(pack.level + n, levels, () => menu.LoadLevel(number)).GetComponent<Image>());
			}
		}
		At(Make("World Info", canvas), 700, 0);
		Button("Exit Level Select Button", canvas, ts.ExitLevelSelectButton);
	}

	static void Level(string scene)
	{
		bool lp1 = scene.StartsWith("LP1"), lp2 = scene.StartsWith("LP2");
		Make("Main Camera", null, typeof(Camera), lp1 ? typeof(MainCameraLP1) : typeof(MainCamera), typeof(BloomOptimized),
			typeof(VignetteAndChromaticAberration), typeof(SunShafts));
		Make("Metaball Camera", null, typeof(Camera));
		Make("Save Data Writer", null, typeof(SaveDataWriter));

		GameObject canvas = Make("Canvas", null, typeof(UniversalControls));
		Make("Loading Image", canvas, typeof(Image), typeof(LoadingImage));
		for (int i = 1; i <= 3; i++)
		{
			Make("Health " + i, canvas, typeof(Image));
			Make("Health " + i + " Face", canvas, typeof(Image));
		}

		GameObject player = Make("Player", null, typeof(AudioSource), typeof(PlayerHealth));
		Clips(player.GetComponent<PlayerHealth>());
		for (int i = 0; i <= 8; i++)
		{
			GameObject liquid = Make("Liquid " + i, player, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(DistanceJoint2D),
				typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayerLiquidControl), typeof(PlayerJump));
			liquid.tag = "Player";
			At(liquid, i * 0.1f, 0);
			liquid.GetComponent<AudioSource>().clip = Clip("Jump");
			PlayerLiquidControl control = liquid.GetComponent<PlayerLiquidControl>();
			Clips(control);
			Refs(control, "liquidMetaColor", new Color(0.2f, 0.4f, 1), "liquidColor", new Color(0.3f, 0.6f, 1),
				"steamMetaColor", new Color(0.8f, 0.8f, 0.8f, 0.6f), "steamColor", new Color(0.9f, 0.9f, 0.9f, 0.5f));
		}
		foreach (string part in new[] { "Tail", "Ear Left", "Ear Right", "Face", "Color Lerper" }) Make(part, player, typeof(SpriteRenderer));
		Make("2D-Radial Normal", player);
		Make("2D-Radial Red", player);

		At(Make("Checkpoint", null, typeof(BoxCollider2D), typeof(CheckPoint)), 20, 0);
		C<BoxCollider2D>("Checkpoint").isTrigger = true;
		GameObject exit = Make("Exit Door");
		At(exit, 50, 0);
		GameObject door = Make("Door", exit, typeof(SpriteRenderer), typeof(BoxCollider2D), lp2 ? typeof(LP2exitDoor) : typeof(ExitLevelDoor));
		door.GetComponent<BoxCollider2D>().isTrigger = true;
		if (!lp2) Refs(door.GetComponent<ExitLevelDoor>(), "adsAndStuff", Host.Prefab("Ads And Stuff"));
		Make("Door Top", exit, typeof(SpriteRenderer));

		if (lp1) Make("Real Companion", null, typeof(RealCompanion)).tag = "Companion";
		if (scene == "LP2L1")
		{
			Text("Goodbye Text", canvas, 0);
			Music(Make("Level Pack 2 Audio", null, typeof(AudioSource)), "Level Pack 2");
		}
		if (scene == "W9L10") FinalLevelPieces(canvas);
		if (scene == "W2L7") { Make("Edge Cup Horisontal"); O("Checkpoint").AddComponent<CheckpointLogic>(); }
	}

	// W9L10: the ending. "Final Level" runs it when it meets the solid "Door" under "Final Door".
	static void FinalLevelPieces(GameObject canvas)
	{
		FinalLevel final = Make("Final Level", null, typeof(AudioSource), typeof(BoxCollider2D), typeof(FinalLevel)).GetComponent<FinalLevel>();
		GameObject companion = Make("Final Companion", null, typeof(SpriteRenderer), typeof(BoxCollider2D));
		Make("Door", Make("Final Door"), typeof(BoxCollider2D));
		Make("lol youre ded", null, typeof(Rigidbody2D));
		for (int i = 1; i <= 11; i++) Refs(final, "text" + i, Text("Final Text " + i, canvas).GetComponent<Text>());
		GameObject end = Text("Final Text End", canvas, 0);
		Refs(final, "textEnd", end.GetComponent<Text>(), "textEndTransform", end.GetComponent<RectTransform>(),
			"companionText", Text("Companion Text", canvas).GetComponent<Text>(), "companionSprite", companion.GetComponent<SpriteRenderer>(),
			"companionCollider", companion.GetComponent<BoxCollider2D>(), "liquid0", O("Liquid 0").transform,
			"playerEndBeam", Host.Prefab("Player End Beam"));
	}

	static void Credits(string scene)
	{
		GameObject canvas = Make("Canvas", null, typeof(AudioSource), typeof(CreditsScript));
		Music(canvas, "Credits Music");
		Text("Thank You", canvas);
		Text("Sub Title", canvas);
		if (scene == "Credits") At(Make("Cute", canvas, typeof(Image)), 0, -2900);
	}
}
