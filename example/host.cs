/*
 * Builds the two menu levels as trees of objects and drives the engine from typed commands. Main
 * boots on the platform named by the first argument, then passes each input line to command until
 * Application.Quit sets Engine.quit or input ends. boot registers level as Engine.build, so every
 * load clears all objects and calls level to rebuild them. This covers the first load and each
 * later level change. command turns taps, keys and waits into Input state and Engine.frame calls.
 * gui gives every GUITexture its own screen row, counted by row, and tap presses at the centre of
 * that row.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
//------------------------------------------------------------
// THE ENGINE'S PART: builds the menu levels that the scripts look
// up, runs frames and feeds the taps, keys and time typed on input
//------------------------------------------------------------
public static class host {
	/// <summary>
	/// One click clip and one swipe clip, shared by every button built here.
	/// </summary>
	static readonly AudioClip click = new AudioClip { name = "click" }, swipe = new AudioClip { name = "swipe" };
	/// <summary>
	/// Ten textures named flag_0 to flag_9, shared by the team selection, the flag object and both
	/// tournament windows, which index them by team numbers saved in PlayerPrefs.
	/// </summary>
	static readonly Texture2D[] flags = textures(Enumerable.Range(0, 10).Select(i => "flag_" + i).ToArray());
	/// <summary>
	/// Count of GUITextures placed so far in the current level. gui reads it and advances it, and
	/// level resets it to 0.
	/// </summary>
	static int row;

	//------
	// start: platform from the command line, then typed commands
	//------
	public static void Main(string[] args){
		// With no argument the host runs as LinuxPlayer, which sends taps as mouse messages only.
		boot(args.Length > 0 ? args[0] : "LinuxPlayer");
		string line;
		// ReadLine gives null at end of input, which also ends the loop.
		while(!Engine.quit && (line = Console.ReadLine()) != null)
			command(line);
	}

	public static void boot(string platform){
		// Enum.Parse is case-sensitive and throws on a name that is not a RuntimePlatform member.
		Application.platform = Enum.Parse<RuntimePlatform>(platform);
		// Cleared so a second boot in the same process, as the tests do, runs after an earlier
		// quit.
		Engine.quit = false;
		// Must be set before load, which calls build with the level name.
		Engine.build = level;
		Engine.load("mainmenu");
		// This first frame runs Start on every active script, so the level's initial state exists
		// before any command is read.
		Engine.frame();
	}

	public static void command(string line){
		// The split is limited to two parts, so "tap team/play" gives "tap" and "team/play". A
		// blank line gives an empty first word and falls through to the help text.
		string[] word = line.Trim().Split(' ', 2);
		string arg = word.Length > 1 ? word[1].Trim() : "";
		switch(word[0]){
		case "tap":
			tap(arg);
			break;
		case "key":
			// The key counts as released for this one frame only, because frame resets Input.keyUp
			// to None afterwards.
			Input.keyUp = Enum.Parse<KeyCode>(arg);
			Engine.frame();
			break;
		case "wait":
			// Each frame adds Time.deltaTime to the clock, so "wait 1.5" runs 15 frames. The 0.001
			// margin stops float rounding left over from the subtractions from adding a sixteenth.
			// An argument below 0.001 runs no frame, and text that is not a number throws.
			for(float t = float.Parse(arg, CultureInfo.InvariantCulture); t > 0.001f; t -= Time.deltaTime)
				Engine.frame();
			break;
		case "show":
			// Only objects active in the hierarchy are listed. A GUITexture with no texture shows
			// "-", and prefs come out sorted by key.
			foreach(GUITexture gui in GameObject.FindObjectsOfType<GUITexture>())
				Console.WriteLine(gui.gameObject.path + ": " + (gui.texture == null ? "-" : gui.texture.name));
			foreach(var pref in PlayerPrefs.all)
				Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		default:
			// Reached for unknown words and for empty lines.
			Console.WriteLine("commands: tap NAME, key Escape, wait SECONDS, show");
			break;
		}
	}

	//------
	// a finger down and up on phones, then the mouse messages
	//------
	static void tap(string name){
		// Find takes a full path or a path suffix such as "team/play", which tells apart buttons
		// that share a name. Among active objects, the first one created wins.
		GameObject go = GameObject.Find(name);
		if(go == null){
			Console.WriteLine("no active object " + name);
			return;
		}
		GUITexture gui = go.GetComponent<GUITexture>();
		// Off LinuxPlayer, a GUITexture object first gets a Began touch and then an Ended touch,
		// each in its own frame, and after that the mouse messages as well.
		if(gui != null && Application.platform != RuntimePlatform.LinuxPlayer)
			foreach(TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }){
				// The centre of this object's row: rows are 60 apart and 50 high, so the point
				// falls inside no other GUITexture built by gui.
				Input.touches = new[] { new Touch { phase = phase, position = gui.pixelInset.center } };
				// frame empties Input.touches after the scripts run, so each phase is seen in
				// exactly one frame.
				Engine.frame();
			}
		// Sent directly with no frame in between. Effects that wait on frames or coroutines need a
		// later wait command. Objects lacking a handler are skipped without an error log.
		foreach(string message in new[] { "OnMouseEnter", "OnMouseUp", "OnMouseExit" })
			go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	//------------------------------------------------------------
	// LEVELS
	//------------------------------------------------------------
	static void level(string name){
		// Each level's GUITexture rows start again at y 0.
		row = 0;
		if(name == "mainmenu")
			mainmenu();
		else if(name == "tournament")
			tournament();
		else
			Console.WriteLine(name + " is not held by this code: an empty level");
	}

	static void mainmenu(){
		// Every menu button is a child of this root, so while the root is inactive Find and
		// FindObjectsOfType skip all of them.
		GameObject root = new GameObject("GameObject");
		root.AddComponent<AudioSource>();
		root.AddComponent<musicplay>();
		// Both windows have no parent. Each is deactivated only after all its children exist.
		GameObject selectionmenu = new GameObject("selectionmenu"), setting = new GameObject("setting");
		// The selection_team field holds the window object the button works with: the team
		// selection here and the settings window for btn_setting.
		menu_button("btn_play", root, Btn.Play).selection_team = selectionmenu;
		menu_button("btn_team", root, Btn.Tournament);
		menu_button("btn_setting", root, Btn.Setting).selection_team = setting;
		menu_button("btn_credit", root, Btn.Credit).gameobject = window("credit");
		menu_button("btn_help", root, Btn.Helps).gameobject = window("help");
		menu_button("btn_moregames", root, Btn.MoreGames);
		menu_button("btn_adsfree", root, Btn.AdsFree);
		menu_button("btn_rateus", root, Btn.rateus);
		// level_tex2d holds speaker_on at index 0 and speaker_off at index 1.
		speaker speaker = button<speaker>("speaker", root);
		// button adds its GUITexture before the speaker component, so this lookup finds it.
		speaker.guitexture = speaker.GetComponent<GUITexture>();
		speaker.level_tex2d = textures("speaker_on", "speaker_off");
		speaker.click_BtnSound = click;
		//------
		// team selection
		GUITexture player = gui(new GameObject("player", selectionmenu), null), opponent = gui(new GameObject("opponent", selectionmenu), null);
		player.gameObject.AddComponent<Animation>();
		opponent.gameObject.AddComponent<Animation>();
		// One button per click_state value, named after it; the tests tap p_up, p_down and
		// op_down.
		foreach(click_state state in Enum.GetValues<click_state>()){
			SelectionMenu b = button<SelectionMenu>(state.ToString(), selectionmenu);
			b.BtnType = state;
			b.playerflages_guitexture = player;
			b.oppontflages_guitexture = opponent;
			b.flages_texture2d = flags;
			b.click_BtnSound = click;
			b.swipeSound = swipe;
		}
		gui(new GameObject("flag", selectionmenu), null).gameObject.AddComponent<flag>().flages_texture2d = flags;
		// While this parent is inactive its children are too, so frame gives none of their scripts
		// Start.
		selectionmenu.SetActive(false);
		//------
		// settings: a back and a next button for each value
		setting_pair(setting, btns_name.time, "time_0", "time_1", "time_2", "time_3");
		setting_pair(setting, btns_name.Difficulty, "easy", "medium", "hard");
		setting_pair(setting, btns_name.Music, "music_on", "music_off");
		setting_pair(setting, btns_name.Sound, "sound_on", "sound_off");
		setting.SetActive(false);
		//------
		// the menu music
		GameObject camera = new GameObject("Camera");
		// The menu music clip is held by the camera's AudioSource, not by the root's.
		camera.AddComponent<AudioSource>().clip = new AudioClip { name = "menu_music" };
		camera.AddComponent<musicplay>();
	}

	/// <summary>
	/// The two textures are the button's own name at index 0 and name_pressed at index 1.
	/// </summary>
	static menubtns menu_button(string name, GameObject parent, Btn type){
		menubtns b = button<menubtns>(name, parent);
		b.BtnType = type;
		b.level_guitexture = b.GetComponent<GUITexture>();
		b.level_tex2d = textures(name, name + "_pressed");
		b.click_BtnSound = click;
		b.swipeSound = swipe;
		return b;
	}

	/// <summary>
	/// The window shows a texture named after itself and is inactive until a button shows it.
	/// </summary>
	static GameObject window(string name){
		GameObject go = new GameObject(name);
		gui(go, name);
		go.AddComponent<ChildWindowResetter>();
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Adds one display GUITexture, named after the setting, and a back and next button for each
	/// settingbtns value (for example "Difficulty_back" and "Difficulty_next"). The buttons share
	/// that display, and each gets its own array of textures named by values.
	/// </summary>
	static void setting_pair(GameObject window, btns_name name, params string[] values){
		GUITexture shown = gui(new GameObject(name.ToString(), window), null);
		foreach(settingbtns type in Enum.GetValues<settingbtns>()){
			SettingButtons b = button<SettingButtons>(name + "_" + type, window);
			b.Btn_Name = name;
			b.BtnType = type;
			b.btn_gui = shown;
			b.btn_texture = textures(values);
			b.click_BtnSound = click;
		}
	}

	static void tournament(){
		GameObject status = new GameObject("tournament"), team = new GameObject("team"), match = new GameObject("matchwith");
		GameObject loading = new GameObject("loading"), warning = new GameObject("warning");
		gui(loading, "loading");
		gui(warning, "warning");
		tournament_status s = status.AddComponent<tournament_status>();
		s.window_selection_team = team;
		s.window_matchwith = match;
		GUITexture shown = gui(new GameObject("player", team), null);
		// Only the two arrow states get selector buttons, named arrow_next and arrow_back.
		foreach(tournament_state state in new[] { tournament_state.arrow_next, tournament_state.arrow_back }){
			TournamentSelector b = button<TournamentSelector>(state.ToString(), team);
			b.BtnType = state;
			b.playerflages_guitexture = shown;
			b.flages_texture2d = flags;
			b.click_BtnSound = click;
			b.swipeSound = swipe;
		}
		matchwith m = match.AddComponent<matchwith>();
		m.playerflages_guitexture = gui(new GameObject("player", match), null);
		m.oppontflages_guitexture = gui(new GameObject("opponent", match), null);
		m.flages_texture2d = flags;
		// "play" and "back" appear under both team and matchwith, so taps need the window's path
		// prefix to pick one.
		foreach(var (name, window, type) in new[] { ("play", team, tbtns_status.play_select_team), ("back", team, tbtns_status.back_select_team),
			("play", match, tbtns_status.play_match), ("back", match, tbtns_status.back_match), ("newgame", match, tbtns_status.newgame) }){
			tournament_play_back b = button<tournament_play_back>(name, window);
			b.BtnType = type;
			b.level_guitexture = b.GetComponent<GUITexture>();
			b.level_tex2d = textures(name, name + "_pressed");
			b.click_BtnSound = click;
			b.swipeSound = swipe;
			b.loading = loading;
			b.window_selection_team = team;
			b.window_matchwith = match;
			b.window_warning = warning;
		}
		loading.SetActive(false);
		warning.SetActive(false);
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTISInterstitial>();
	}

	//------------------------------------------------------------
	// helpers: blank art, a screen row for each texture, buttons
	//------------------------------------------------------------
	static Texture2D[] textures(params string[] names) => names.Select(n => new Texture2D { name = n }).ToArray();

	/// <summary>
	/// A null texture name leaves the GUITexture blank. Rows are 100 by 50, stacked 60 apart: the
	/// third call in a level has row 2, giving y 120 to 170 and centre (50, 145).
	/// </summary>
	static GUITexture gui(GameObject go, string texture){
		GUITexture g = go.AddComponent<GUITexture>();
		g.texture = texture == null ? null : new Texture2D { name = texture };
		g.pixelInset = new Rect(0, 60 * row++, 100, 50);
		return g;
	}

	/// <summary>
	/// The script component T is added last, after the AudioSource, Animation and a GUITexture
	/// showing the button's own name.
	/// </summary>
	static T button<T>(string name, GameObject parent) where T : MonoBehaviour, new(){
		GameObject go = new GameObject(name, parent);
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		gui(go, name);
		return go.AddComponent<T>();
	}
}
