/*
 * Drives the example through its commands and checks saved prefs, texture names shown at given
 * paths, and printed lines. Each test starts from emptied PlayerPrefs and a fresh boot on the
 * chosen platform. Test parallelization is off because Console output, PlayerPrefs, the engine and
 * the host are all static and shared. start returns what booting printed, and type clears the
 * buffer first so it returns only what its commands printed.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//------------------------------------------------------------
// each job through the example's levels and typed commands,
// from a fresh install
//------------------------------------------------------------
public class menus_tests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own buffer.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	string start(string platform = "LinuxPlayer"){
		// Redirected before boot so the first level's output is captured.
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		host.boot(platform);
		return output.ToString();
	}

	string type(params string[] lines){
		// Clearing the builder keeps the same writer that Console writes to.
		output.GetStringBuilder().Clear();
		foreach(string line in lines)
			host.command(line);
		return output.ToString();
	}

	/// <summary>
	/// Throws if no active object matches the name; gives null when its GUITexture has no texture.
	/// </summary>
	static string shown(string name) => GameObject.Find(name).GetComponent<GUITexture>().texture?.name;
	/// <summary>
	/// The indexer throws on a key never saved, unlike GetInt's 0, so a missing save fails the
	/// test.
	/// </summary>
	static int pref(string key) => PlayerPrefs.all[key];

	[Fact]
	public void fresh_install_saves_teams_and_plays_music(){
		string said = start();
		// First boot from empty prefs is expected to save team 4 against team 1, with sound and
		// music on.
		Assert.Equal((4, 1, 1, 1), (pref("playerteam"), pref("oppentsteam"), pref("sound"), pref("Music")));
		Assert.True(GameObject.Find("Camera").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("music plays: menu_music", said);
		// the speaker's Start may run before the menu buttons'
		PlayerPrefs.DeleteAll();
		// load rebuilds without a frame, so the hand-called Start runs before every other
		// script's. It does not set started, so the next frame calls it again with the rest.
		Engine.load("mainmenu");
		GameObject.Find("speaker").GetComponent<speaker>().Start();
		Engine.frame();
		Assert.Equal(1, pref("Music"));
		Assert.True(GameObject.Find("Camera").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void play_hides_menu_and_shows_both_flags(){
		start();
		// The menu root must still be found after 13 frames and gone after 15.
		type("tap btn_play", "wait 1.3");
		Assert.NotNull(GameObject.Find("GameObject"));
		type("wait 0.2");
		Assert.Null(GameObject.Find("GameObject"));
		Assert.Equal(0, pref("is_tounament_match"));
		Assert.Equal(("flag_4", "flag_1"), (shown("selectionmenu/player"), shown("selectionmenu/opponent")));
	}

	[Fact]
	public void team_selection_saves_and_flags_follow(){
		start();
		// Raising the player team from 4 to 5 updates the flag object at once, while
		// selectionmenu/player still shows flag_4.
		type("tap btn_play", "wait 2", "tap p_up");
		Assert.Equal((5, "flag_5", "flag_4"), (pref("playerteam"), shown("flag"), shown("selectionmenu/player")));
		type("wait 1", "tap op_down", "wait 1");
		Assert.Equal(("flag_5", 0, "flag_0"), (shown("selectionmenu/player"), pref("oppentsteam"), shown("selectionmenu/opponent")));
	}

	[Theory]
	[InlineData(9, 0, "p_up", 1, 0)]
	[InlineData(3, 4, "p_up", 5, 4)]
	[InlineData(0, 9, "p_down", 8, 9)]
	[InlineData(3, 4, "op_down", 3, 2)]
	public void team_selection_skips_the_other_team_and_wraps(int player, int opponent, string button, int new_player, int new_opponent){
		start();
		PlayerPrefs.SetInt("playerteam", player);
		PlayerPrefs.SetInt("oppentsteam", opponent);
		type("tap btn_play", "wait 2", "tap " + button);
		Assert.Equal((new_player, new_opponent), (pref("playerteam"), pref("oppentsteam")));
	}

	[Fact]
	public void settings_cycle_save_and_stop_music(){
		start();
		// Each tap moves one step: Music and Sound go from 1 to 0, and Difficulty and time go from
		// 0 to 1.
		type("tap btn_setting", "wait 1.5", "tap Music_next", "tap Sound_back", "tap Difficulty_next", "tap time_next");
		Assert.Equal((0, 0, 1, 1), (pref("Music"), pref("sound"), pref("difficulty"), pref("time")));
		Assert.Equal(("music_off", "sound_off", "medium", "time_1"), (shown("setting/Music"), shown("setting/Sound"), shown("setting/Difficulty"), shown("setting/time")));
		Assert.False(GameObject.Find("Camera").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void settings_wrap_both_ways(){
		start();
		// Back from 0 wraps to the last index, 2 of three difficulties and 3 of four times, and
		// next from there returns to 0.
		type("tap btn_setting", "wait 1.5", "tap Difficulty_back", "tap time_back");
		Assert.Equal((2, 3, "hard"), (pref("difficulty"), pref("time"), shown("setting/Difficulty")));
		type("tap Difficulty_next", "tap time_next");
		Assert.Equal((0, 0), (pref("difficulty"), pref("time")));
	}

	[Fact]
	public void speaker_toggles_sound(){
		start();
		type("tap speaker");
		Assert.Equal((0, "speaker_off"), (pref("sound"), shown("speaker")));
		type("tap speaker");
		Assert.Equal((1, "speaker_on"), (pref("sound"), shown("speaker")));
	}

	[Theory]
	[InlineData("btn_credit", "credit")]
	[InlineData("btn_help", "help")]
	public void child_window_blocks_menu_until_tapped(string button, string window){
		start();
		type("tap " + button);
		Assert.NotNull(GameObject.Find(window));
		// While the child window is visible, neither the store button nor play has any effect.
		Assert.DoesNotContain("open url", type("tap btn_moregames", "tap btn_play", "wait 2"));
		Assert.NotNull(GameObject.Find("GameObject"));
		type("tap " + window, "wait 0.5");
		Assert.Null(GameObject.Find(window));
		type("tap btn_play", "wait 2");
		Assert.Null(GameObject.Find("GameObject"));
	}

	[Theory]
	[InlineData("btn_moregames", "https://play.google.com/store/search?q=examplestudio")]
	[InlineData("btn_adsfree", "https://play.google.com/store/apps/details?id=com.examplestudio.game")]
	[InlineData("btn_rateus", "https://play.google.com/store/apps/details?id=com.examplestudio.game")]
	public void store_buttons_open_their_address(string button, string url){
		start();
		Assert.Contains("open url: " + url, type("tap " + button));
	}

	[Fact]
	public void tournament_button_loads_tournament(){
		start();
		type("tap btn_team", "wait 1.5");
		Assert.Equal(("tournament", 2), (Application.loadedLevelName, pref("is_tounament_match")));
	}

	[Fact]
	public void tournament_arrows_cycle_and_save_team(){
		start();
		PlayerPrefs.SetInt("playerteam", 0);
		type("tap btn_team", "wait 1.5");
		// The match window starts hidden.
		Assert.Null(GameObject.Find("matchwith"));
		// The tournament team starts from playerteam 0, so back wraps to 9 and next returns to 0.
		type("tap arrow_back");
		Assert.Equal((9, "flag_9"), (pref("player_tournament"), shown("team/player")));
		type("tap arrow_next");
		Assert.Equal((0, "flag_0"), (pref("player_tournament"), shown("team/player")));
	}

	[Fact]
	public void tournament_play_picks_another_opponent_and_remembers(){
		start();
		type("tap btn_team", "wait 1.5", "tap team/play", "wait 1");
		int opponent = pref("oponent_tournament_group1");
		// The drawn opponent is never the player's own team 4.
		Assert.NotEqual(4, opponent);
		Assert.Equal((1, "flag_4", "flag_" + opponent), (pref("teamselected"), shown("matchwith/player"), shown("matchwith/opponent")));
		Assert.Null(GameObject.Find("team"));
		// Leaving and coming back must show the same opponent rather than a new draw.
		type("tap matchwith/back", "wait 1", "tap btn_team", "wait 1.5");
		Assert.Equal(("flag_4", "flag_" + opponent), (shown("matchwith/player"), shown("matchwith/opponent")));
	}

	[Theory]
	[InlineData("team/back", "mainmenu")]
	[InlineData("matchwith/play", "Football_Match")]
	[InlineData("matchwith/back", "mainmenu")]
	[InlineData("matchwith/newgame", "tournament")]
	public void tournament_buttons_leave_or_warn(string button, string level){
		start();
		type("tap btn_team", "wait 1.5");
		if(button.StartsWith("matchwith"))
			type("tap team/play", "wait 1");
		string said = type("tap " + button, "wait 1");
		Assert.Equal(level, Application.loadedLevelName);
		// Only matchwith/back asks for an interstitial, and only newgame leaves the warning
		// visible.
		Assert.Equal(button == "matchwith/back", said.Contains("ad: interstitial asked for"));
		Assert.Equal(button == "matchwith/newgame", GameObject.Find("warning") != null);
	}

	[Fact]
	public void android_taps_act_once_and_back_key_quits_menu(){
		start("Android");
		// On Android a tap sends touch frames and then mouse messages, yet the address must open
		// exactly once.
		Assert.Single(Regex.Matches(type("tap btn_moregames"), "open url"));
		// Escape while the credit window is open must not quit; once it is closed, Escape quits
		// from the menu.
		type("tap btn_credit", "key Escape");
		Assert.False(Engine.quit);
		type("tap credit", "wait 0.5", "key Escape");
		Assert.True(Engine.quit);
		// Booting again clears Engine.quit, so commands run again.
		start("Android");
		type("tap btn_team", "wait 1.5", "tap team/back", "wait 1");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}
}
