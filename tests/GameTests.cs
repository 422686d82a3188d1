/*
 * Drives the example game through Program.Run as typed commands would, and checks what it prints,
 * the loaded level, the stored prefs and which objects GameObject.Find still sees. The constructor
 * empties the prefs, picks the Linux platform, captures the console and calls Program.Start. Each
 * test therefore begins on the main menu, with the lines of that start waiting for its first Play
 * call. Gameover fakes the end of a match by setting the stage and scores and sending the two
 * messages that judge it. DeleteAll replaces the prefs before anything reads them, so no test
 * loads PlayerPrefs.txt.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the example's levels with its commands. Prefs and the menu's lock are static,
// so the tests stay in this one class, which xunit runs one test at a time.
public class GameTests {
	StringWriter output = new StringWriter();

	public GameTests() {
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		// Captured before Start, so the splash and menu lines are among those returned by the
		// first Play.
		Console.SetOut(output);
		Program.Start();
	}

	// Runs the commands and gives the lines printed since the last call.
	string[] Play(params string[] commands) {
		foreach (var command in commands)
			Program.Run(command);
		// Empty lines are dropped, so a command that prints nothing adds nothing.
		var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	/// <summary>
	/// For example, Gameover(1, 2, 0) is a 2-0 win in stage 1, which shows next and moves
	/// tounament_status to 2.
	/// </summary>
	void Gameover(int stage, int player, int opponent) {
		Play("set tounament_status " + stage, "set score_player " + player, "set score_opponent " + opponent,
			"send gameover winner", "send gameover manage_window");
	}

	[Fact]
	public void SplashOpensTheMenuAndTheFirstStartStoresDefaults() {
		Assert.Equal(new[] { "level splash", "level mainmenu" }, Play().Take(2));
		Assert.Equal(0, PlayerPrefs.GetInt("flag_player_no"));
		// The first start stores team 0 for the player, team 2 for the opponent, and sound on.
		Assert.Equal(2, PlayerPrefs.GetInt("flag_oplayer_no"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));

		Play("set sound 0");
		// Restarting with sound at 0 makes the menu's music stop as soon as it loads.
		Program.Start();
		Assert.Contains("stop music", Play());
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void QuickMatchLoadsAfterTheMenuAnimates() {
		var loading = Engine.objects.Single(o => o.name == "loading");
		// Wait 1.2 runs 77 frames after the click's one, and the next wait 0.1 adds 7. So the
		// level changes between frames 78 and 85, about 1.22 to 1.33 seconds after the click.
		var said = Play("click abtn_QuickPlay", "wait 1.2");
		foreach (var animation in new[] { "out_quickplay", "out_tournametn", "out_setting", "out_help", "out_more" })
			Assert.Contains("animation " + animation, said);
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.False(loading.active);

		Play("wait 0.1");
		Assert.Equal("Quickplay", Application.loadedLevelName);
		Assert.True(loading.active);
	}

	[Fact]
	public void TournamentOpensTheDrawUntilTeamsAreSet() {
		// Wait 1.3 runs 84 frames, past the menu's delay.
		Play("click abtn_tournament", "wait 1.3");
		Assert.Equal("tounament_1", Application.loadedLevelName);

		// Once teams are set, the same button opens the draw level.
		Play("click back", "set is_tounament_team_set 1", "click abtn_tournament", "wait 1.3");
		Assert.Equal("tounament_2", Application.loadedLevelName);
	}

	[Fact]
	public void HelpLocksTheMenuUntilHalfASecondAfterItCloses() {
		Play("click abtn_hellp");
		Assert.NotNull(GameObject.Find("help"));
		// While help is open, other buttons do nothing.
		Assert.DoesNotContain(Play("click abtn_rating"), l => l.StartsWith("open"));

		Play("escape");
		Assert.Null(GameObject.Find("help"));
		// After Escape closes help, the lock lasts until between 0.4 and about 0.53 seconds have
		// passed.
		Assert.DoesNotContain(Play("wait 0.4", "click abtn_rating"), l => l.StartsWith("open"));
		Assert.Contains(Play("wait 0.1", "click abtn_rating"), l => l.StartsWith("open"));

		// Clicking the help image closes it too, with the same half-second lock.
		Play("click abtn_hellp", "click help", "wait 0.5");
		Assert.Null(GameObject.Find("help"));
		Assert.Contains(Play("click abtn_rating"), l => l.StartsWith("open"));
	}

	[Fact]
	public void RatingAndMoreGamesOpenTheStoreAndEscapeQuits() {
		// OpenURL prints "open" and the address; Escape on the main menu quits.
		var said = Play("click abtn_rating", "click abtn_more", "escape");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.football", said);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", said);
		Assert.Contains("quit", said);
	}

	[Fact]
	public void SoundButtonsFlipSoundIconAndMusic() {
		// The touch begins and ends on the sound button. "sound sound_off" is the show line for
		// the button's image, not a sound effect.
		var said = Play("touch sound", "show");
		Assert.Contains("sound click", said);
		Assert.Contains("stop music", said);
		Assert.Contains("sound sound_off", said);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));

		said = Play("touch sound");
		// The click sound is heard only while sound is on, so turning sound back on is silent.
		Assert.DoesNotContain("sound click", said);
		Assert.Contains("play music", said);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));

		Play("click abtn_setting", "wait 1.5");
		// The setting level's button reacts to the mouse and flips the same pref.
		said = Play("click sound", "show");
		Assert.Contains("stop music", said);
		Assert.Contains("sound sound_off", said);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void PlayStatusDrawsFourOtherTeams() {
		Play("click abtn_tournament", "wait 1.3", "click play");
		Assert.Equal("tounament_2", Application.loadedLevelName);
		// Four distinct teams in 0 to 7, none of them the player's.
		var drawn = Enumerable.Range(0, 4).Select(i => PlayerPrefs.GetInt("group_t_" + i)).ToList();
		Assert.Equal(4, drawn.Distinct().Count());
		Assert.DoesNotContain(PlayerPrefs.GetInt("flag_player_no"), drawn);
		Assert.All(drawn, team => Assert.InRange(team, 0, 7));
		Assert.Equal(1, PlayerPrefs.GetInt("is_tounament_team_set"));
		Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
	}

	[Fact]
	public void TournamentShowsTheOpponentOfTheCurrentStage() {
		Play("set is_tounament_team_set 1", "set group_t_2 6", "set tounament_status 2", "click abtn_tournament", "wait 1.3");
		var shown = Play("show");
		Assert.Contains("flag_opponent flag_6", shown);
		Assert.Equal(6, PlayerPrefs.GetInt("flag_oplayer_no"));
		// Only the image of the current stage shows its "_on" texture.
		Assert.Equal(new[] { "stage0 stage0", "stage1 stage1", "stage2 stage2_on", "stage3 stage3" }, shown.Where(l => l.StartsWith("stage")));
	}

	[Fact]
	public void GameOverNamesTheWinner() {
		Play("set flag_player_no 1", "set flag_oplayer_no 5", "click abtn_QuickPlay", "wait 1.3", "click play");
		// Teams 1 and 5 are Brazil and Italy. Scores accumulate across calls: 2-0, then 2-3, then
		// 3-3, a draw.
		Assert.Contains("gameover \"Brazil  Is Winer\"", Play("set score_player 2", "send gameover winner", "show"));
		Assert.Contains("gameover \"Italy  Is Winer\"", Play("set score_opponent 3", "send gameover winner", "show"));
		Assert.Contains("gameover \"WithDraw !\"", Play("set score_player 3", "send gameover winner", "show"));
	}

	[Fact]
	public void GameOverOffersReplayOrNextAndMovesTheTournament() {
		// A quick match offers only replay and leaves the tournament stage at 0.
		Play("click abtn_QuickPlay", "wait 1.3", "click play", "send gameover winner", "send gameover manage_window");
		Assert.NotNull(GameObject.Find("replay"));
		Assert.Null(GameObject.Find("next"));
		Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));

		// The first "click play" draws teams and loads tounament_2, whose own play button the
		// second click presses.
		Play("click menu", "click abtn_tournament", "wait 1.3", "click play", "click play");
		Gameover(1, 2, 0);
		Assert.NotNull(GameObject.Find("next"));
		Assert.Null(GameObject.Find("replay"));
		Assert.Equal(2, PlayerPrefs.GetInt("tounament_status"));

		// Winning stage 3 ends the tournament: replay is offered and both the stage and the team
		// draw are cleared.
		Gameover(3, 2, 0);
		Assert.NotNull(GameObject.Find("replay"));
		Assert.Null(GameObject.Find("next"));
		Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
		Assert.Equal(0, PlayerPrefs.GetInt("is_tounament_team_set"));

		// A 0-1 loss at stage 0 still offers next and advances to stage 1.
		Gameover(0, 0, 1);
		Assert.NotNull(GameObject.Find("next"));
		Assert.Equal(1, PlayerPrefs.GetInt("tounament_status"));

		Play("set is_tounament_team_set 1");
		// A draw at stage 2 also ends the tournament.
		Gameover(2, 1, 1);
		Assert.NotNull(GameObject.Find("replay"));
		Assert.Null(GameObject.Find("next"));
		Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
		Assert.Equal(0, PlayerPrefs.GetInt("is_tounament_team_set"));
	}

	[Fact]
	public void ATouchActsWhereItEndsAndTheMouseNotOnAndroid() {
		// A touch that ends on another object does nothing; one that ends on back goes back.
		Play("click abtn_QuickPlay", "wait 1.3", "touch back flag_player");
		Assert.Equal("Quickplay", Application.loadedLevelName);
		Play("touch back");
		Assert.Equal("mainmenu", Application.loadedLevelName);

		Application.platform = RuntimePlatform.Android;
		// On Android the mouse messages produce no output at all, so neither button acts.
		Assert.Empty(Play("click abtn_rating", "click abtn_QuickPlay", "wait 1.3"));
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void ShopSwitchesWindows() {
		Play("set total_points 40", "click abtn_shop", "wait 1");
		Assert.Equal("shop_football", Application.loadedLevelName);
		// The shop shows the stored points, and its window replaces the menu window.
		Assert.Contains("points \": 40\"", Play("click shop", "show"));
		Assert.Null(GameObject.Find("play"));

		// Escape leaves the shop for the menu window.
		Play("escape");
		Assert.Null(GameObject.Find("points"));
		Play("click play");
		Assert.NotNull(GameObject.Find("quick"));
		Assert.Null(GameObject.Find("shop"));

		// The environment button opens its own window and hides the shop's.
		Play("click quick", "click menu", "click abtn_shop", "wait 1", "click shop", "click environment");
		Assert.NotNull(GameObject.Find("environment_window"));
		Assert.Null(GameObject.Find("points"));
	}

	[Fact]
	public void MatchShowsEachTeamsFlagNameAndUniform() {
		Play("set flag_player_no 5", "set flag_oplayer_no 3", "click abtn_QuickPlay", "wait 1.3", "click play");
		var shown = Play("show");
		// Flag, name and uniform follow each team's number: 5 is Italy and 3 is France.
		Assert.Contains("flag_player flag_5 \"Italy\"", shown);
		Assert.Contains("flag_opponent flag_3 \"France\"", shown);
		Assert.Contains("player uniform_5", shown);
		Assert.Contains("opponent uniform_3", shown);
		Assert.Contains("opponent_flag flag_3", shown);
	}

	[Fact]
	public void AdsShowFromEachNetwork() {
		var chartboost = "ad Chartboost Default for YOUR_CHARTBOOST_APP_ID";
		// The Chartboost ad shows when the menu loads, and again on Escape before quitting.
		Assert.Contains(chartboost, Play());
		Assert.Contains(chartboost, Play("escape"));
		Assert.Contains("ad HeyZap for YOUR_HEYZAP_PUBLISHER_ID", Play("click abtn_setting", "wait 1.5"));
		var said = Play("click back", "click abtn_QuickPlay", "wait 1.3", "click play", "wait 1");
		// The match level's AdMob ad shows exactly once within its first second.
		Assert.Single(said, l => l == "ad AdMob YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	}
}
