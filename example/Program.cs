// Does the engine's part with the stand-in: loads splash, builds each level's objects in code when
// LoadLevel asks for it, and plays the game from commands on standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Eight team names indexed by team number. Set makes eight textures with the same indexes, so
	/// team 1 is Brazil, shown with flag_1.
	/// </summary>
	static string[] teams = { "Argentina", "Brazil", "England", "France", "Germany", "Italy", "Portugal", "Spain" };
	/// <summary>
	/// One clip shared by every button built here, so any button sound prints as "sound click".
	/// </summary>
	static AudioClip click = new AudioClip { name = "click" };
	/// <summary>
	/// Counts the images that Gui makes and is never reset, even when a level loads, so no two
	/// images in a run share a rectangle and Spot can touch each one without hitting another.
	/// </summary>
	static int slot;

	public static void Main(string[] args) {
		// Set before Start, so even the splash level's scripts see an Android device.
		if (args.Length > 0 && args[0] == "android")
			Application.platform = RuntimePlatform.Android;
		Start();
		string line;
		// Runs commands until a script quits or input ends; prefs reach PlayerPrefs.txt only
		// through the Save after the loop.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
		PlayerPrefs.Save();
	}

	public static void Start() {
		// Frame calls build for each level it loads, so this must be set before the first frame
		// runs.
		Engine.build = Build;
		// LoadLevel only records the name; the first frame of Step then builds splash, and the
		// frames after it let splash's scripts start, which may load the next level in turn.
		Application.LoadLevel("splash");
		Step();
	}

	// A frame, and the first frame of any level that it loads.
	static void Step() {
		// Frame returns true when it ended by loading a level, so one more frame runs each time to
		// give the new level's scripts their Start and first Update. The loop stops after a frame
		// that loads nothing.
		while (Engine.Frame()) {
		}
	}

	public static void Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Missing words become "", and a missing third word falls back to the second. So "touch
		// back" starts and ends on back, and "send x" with no method sends x itself.
		string command = words.Length > 0 ? words[0] : "", name = words.Length > 1 ? words[1] : "", other = words.Length > 2 ? words[2] : name;
		GameObject target;
		float seconds;
		int value;
		switch (command) {
		case "click":
			// Find has already printed why it failed, so the command just ends.
			if ((target = Find(name)) == null)
				return;
			// The mouse messages are sent at once, outside any frame. The Step after them runs the
			// frame in which Update reacts, or a level that was asked for loads.
			Engine.Click(target);
			Step();
			break;
		case "touch":
			// The end point is only looked up when the start was found, so a missing object is
			// reported once.
			Vector2? from = Spot(name), to = from == null ? null : Spot(other);
			if (from == null || to == null)
				return;
			// The touch begins in one frame and ends in the next. Frame clears touches after every
			// frame, so each phase reaches only one frame's Update.
			Engine.touches.Add(new Touch { phase = TouchPhase.Began, position = from.Value });
			Step();
			Engine.touches.Add(new Touch { phase = TouchPhase.Ended, position = to.Value });
			Step();
			break;
		case "escape":
			// Escape likewise goes down in one frame and up in the next.
			Engine.keysDown.Add(KeyCode.Escape);
			Step();
			Engine.keysUp.Add(KeyCode.Escape);
			Step();
			break;
		case "wait":
			// A time that is not a number goes to default and is reported as an unknown command.
			if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				goto default;
			// Runs 64 frames a second until t reaches seconds. For example, wait 0.5 runs 32
			// frames and wait 1.2 runs 77, since 76/64 is still below 1.2; zero or a negative time
			// runs none.
			for (float t = 0; t < seconds; t += Engine.dt)
				Step();
			break;
		case "set":
			// With no third word, other is the key itself, so "set sound" fails unless the key
			// parses as an integer.
			if (name == "" || !int.TryParse(other, out value))
				goto default;
			// No frame runs here; scripts read the new value when they next run.
			PlayerPrefs.SetInt(name, value);
			break;
		case "send":
			// SendMessage calls the method on the object's scripts at once and no frame follows,
			// so its effects show without waiting, as show does.
			if ((target = Find(name)) != null)
				target.SendMessage(other);
			break;
		case "show":
			// Lists objects that are active along their whole parent chain, in build order, each
			// with its image's texture, its text in quotes and its renderer's texture; then every
			// pref, sorted by key.
			foreach (var o in Engine.objects.Where(o => o.activeInHierarchy)) {
				var gui = o.GetComponent<GUITexture>();
				var text = o.GetComponent<GUIText>();
				Console.WriteLine(o.name + (gui != null ? " " + gui.texture?.name : "") + (text != null ? " \"" + text.text + "\"" : "")
					+ (o.renderer != null ? " " + o.renderer.material.mainTexture?.name : ""));
			}
			foreach (var pref in PlayerPrefs.Values.OrderBy(p => p.Key))
				Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static GameObject Find(string name) {
		// Only active objects are found, so a hidden object is reported as missing.
		var o = GameObject.Find(name);
		if (o == null)
			Console.WriteLine("no object " + name);
		return o;
	}

	// The middle of the object's screen rectangle.
	static Vector2? Spot(string name) {
		var o = Find(name);
		var gui = o == null ? null : o.GetComponent<GUITexture>();
		// An object without a GUITexture has no rectangle to touch; a missing object was already
		// reported by Find.
		if (o != null && gui == null)
			Console.WriteLine(name + " is not on the screen");
		if (gui == null)
			return null;
		// For example, an inset of (200, 0, 90, 40) gives the point (245, 20).
		return new Vector2(gui.pixelInset.x + gui.pixelInset.width / 2, gui.pixelInset.y + gui.pixelInset.height / 2);
	}

	static void Build(string level) {
		// Splash gets only its own script. Every later level starts with a hidden loading image,
		// which its buttons are given to show.
		if (level == "splash") {
			Obj("splash").AddComponent<splash>();
			return;
		}
		var loading = Gui("loading").gameObject;
		loading.active = false;
		switch (level) {
		case "mainmenu":
			var menu = Obj("mainmenu");
			var help = Gui("help").gameObject;
			help.AddComponent<deactivate>();
			help.active = false;
			// Each main menu button pairs an object name with the Status it acts on.
			var buttons = new[] { ("abtn_QuickPlay", Status.Quick_Match), ("abtn_tournament", Status.Tournament), ("abtn_setting", Status.Setting),
				("abtn_hellp", Status.Helps), ("abtn_more", Status.MoreGames), ("abtn_rating", Status.Rating), ("abtn_shop", Status.New_tounament) };
			foreach (var (name, btn) in buttons) {
				// Help_window and the Animation are set after AddComponent has already run Awake,
				// so the script sees them only from Start on.
				var button = Menu(name, btn, loading, menu);
				button.Help_window = help;
				button.gameObject.AddComponent<Animation>();
			}
			var sound = Button("sound").AddComponent<btns_sound>();
			// Index 0 is the sound-on image, index 1 the sound-off image.
			sound.btns_texture = new[] { Tex("sound_on"), Tex("sound_off") };
			sound.btns_gui = sound.guiTexture;
			sound.ButtonClickSound = click;
			Music();
			Obj("ChartBoost").AddComponent<ChartBoost>();
			break;
		case "setting":
			var sound1 = Button("sound").AddComponent<btns_sound1>();
			sound1.btns_texture = new[] { Tex("sound_on"), Tex("sound_off") };
			sound1.btns_gui = sound1.guiTexture;
			sound1.ButtonClickSound = click;
			Music();
			Menu("back", Status.Back, loading);
			Obj("HeyZap").AddComponent<HeyZap>();
			break;
		case "shop_football":
			// The three windows are parents. activeInHierarchy follows the parent chain, so hiding
			// a window hides its buttons from Find, Spot and show.
			var window = Obj("menu_window");
			var play = Obj("play_window");
			var shop = Obj("shop_window");
			var environment = Gui("environment_window").gameObject;
			foreach (var type in new[] { "play", "shop", "quit" }) {
				var button = Button(type, window).AddComponent<btns_mainmenu>();
				button.btnType = type;
				// Texture 0 is the button's own image and 1 is its "_on" version.
				button.btns_texture = new[] { button.guiTexture.texture, Tex(type + "_on") };
				button.btns_gui = button.guiTexture;
				button.ButtonClickSound = click;
				button.mainmenu_window = window;
				button.playmenu_window = play;
				button.shop_window = shop;
			}
			Menu("quick", Status.Play_quick_match, loading, play);
			Menu("tournament", Status.Play_tounament, loading, play);
			// A single text under the shop window, shared by all four shop buttons as totalPoints.
			var points = Obj("points", shop).AddComponent<GUIText>();
			foreach (var type in new[] { "environment", "football", "shoes", "shirt" }) {
				var button = Button(type, shop).AddComponent<btns_mshp>();
				button.levelToLoad = type;
				button.btns_texture = new[] { button.guiTexture.texture, Tex(type + "_on") };
				button.btns_gui = button.guiTexture;
				button.ButtonClickSound = click;
				button.totalPoints = points;
				button.mainmenu_window = window;
				button.other_window = environment;
				button.itsself_window = shop;
			}
			// Only the menu window and its buttons start out visible.
			play.active = shop.active = environment.active = false;
			break;
		case "Quickplay":
			Team("flag_player", true);
			Team("flag_opponent", false);
			Match("play", Statuss.Play_Qmatch, loading);
			Match("back", Statuss.Back, loading);
			break;
		case "tounament_1":
			Team("flag_player", true);
			Match("play", Statuss.Play_Status, loading);
			Match("back", Statuss.Back, loading);
			break;
		case "tounament_2":
			foreach (var player in new[] { true, false }) {
				var flag = Gui(player ? "flag_player" : "flag_opponent").gameObject.AddComponent<flag_tounament_set>();
				flag.is_player_team = player;
				flag.Flag = Set("flag");
			}
			// Each stage image gets its index as status, with its plain texture first and the
			// "_on" one second.
			for (int stage = 0; stage < 4; stage++) {
				var status = Gui("stage" + stage).gameObject.AddComponent<check_status>();
				status.status = stage;
				status.tex = new[] { status.guiTexture.texture, Tex("stage" + stage + "_on") };
			}
			Match("play", Statuss.Play_Tmatch, loading);
			Match("new", Statuss.New_tounament, loading);
			Match("back", Statuss.Back, loading);
			break;
		case "Football_Match 2":
			Team("flag_player", true);
			Team("flag_opponent", false);
			foreach (var player in new[] { true, false }) {
				var cloth = Obj(player ? "player" : "opponent").AddComponent<clothchange>();
				// The Renderer gives show a material whose main texture prints as the uniform.
				cloth.gameObject.AddComponent<Renderer>();
				cloth.is_player_team = player;
				cloth.uniform = Set("uniform");
			}
			var gameover = Obj("gameover").AddComponent<next_haf>();
			gameover.text_status = gameover.gameObject.AddComponent<GUIText>();
			// Both result flags sit under the gameover object, so they share its visibility.
			gameover.flag_player = Gui("player_flag", gameover.gameObject);
			gameover.flag_opponent = Gui("opponent_flag", gameover.gameObject);
			gameover.flag_texture = Set("flag");
			gameover.name_flag = teams;
			gameover.gameover_window = Obj("gameover_window");
			gameover.next_btn = Menu("next", Status.Play_tounament, loading, gameover.gameover_window).gameObject;
			gameover.replay_btn = Match("replay", Statuss.Play_quick_match, loading, gameover.gameover_window).gameObject;
			// Next and replay stay hidden inside this window until a script shows it.
			gameover.gameover_window.active = false;
			Match("menu", Statuss.Back, loading);
			Obj("AdmobInterstitial").AddComponent<AdmobInterstitial>();
			break;
		}
	}

	static GameObject Obj(string name, GameObject parent = null) {
		// The constructor adds the object to Engine.objects, so it lasts until the next level load
		// clears that list.
		return new GameObject(name) { parent = parent };
	}

	// A screen image with its own rectangle.
	static GUITexture Gui(string name, GameObject parent = null) {
		var gui = Obj(name, parent).AddComponent<GUITexture>();
		gui.texture = Tex(name);
		// Each rectangle is 90 wide on a 100 pitch, so neighbours never touch: slot 0 covers x 0
		// to 90, slot 1 covers 100 to 190.
		gui.pixelInset = new Rect(slot++ * 100, 0, 90, 40);
		return gui;
	}

	static GameObject Button(string name, GameObject parent = null) {
		var button = Gui(name, parent).gameObject;
		// The AudioSource lets the button's script play its click.
		button.AddComponent<AudioSource>();
		return button;
	}

	static Texture2D Tex(string name) {
		return new Texture2D { name = name };
	}

	// One texture for each of the eight teams.
	static Texture2D[] Set(string name) {
		// For example, Set("flag") gives flag_0 to flag_7, indexed like teams.
		return Enumerable.Range(0, 8).Select(i => Tex(name + "_" + i)).ToArray();
	}

	static void Music() {
		var music = Obj("music");
		// The clip is named music, so starting and stopping it prints "play music" and "stop
		// music".
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		music.AddComponent<music>();
	}

	static void Team(string name, bool player) {
		var flag = Gui(name).gameObject.AddComponent<flag>();
		flag.is_player_team = player;
		flag.Flag = Set("flag");
		flag.name_ = teams;
		// The text shows the team's name next to its flag, as in flag_player flag_5 "Italy".
		flag.text_gui = flag.gameObject.AddComponent<GUIText>();
	}

	static mainmenu Menu(string name, Status btn, GameObject loading, GameObject parent = null) {
		// Fields set after AddComponent are missed by the script's Awake and first seen in its
		// Start. The normal texture is the button's own image and the selected one is its "_on"
		// version.
		var button = Button(name, parent).AddComponent<mainmenu>();
		button.btn = btn;
		button.Loaing_window = loading;
		button.btn_sound = click;
		button.normal_texture = button.guiTexture.texture;
		button.selectr_texture = Tex(name + "_on");
		return button;
	}

	static play_Match Match(string name, Statuss btn, GameObject loading, GameObject parent = null) {
		// Builds the same kind of button as Menu, but for play_Match, whose btn takes a Statuss.
		var button = Button(name, parent).AddComponent<play_Match>();
		button.btn = btn;
		button.Loaing_window = loading;
		button.btn_sound = click;
		button.normal_texture = button.guiTexture.texture;
		button.selectr_texture = Tex(name + "_on");
		return button;
	}
}
