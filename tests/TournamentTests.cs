/*
 * Tests the tournament screen from tournament strings of the form "phase;points,name;…", whose
 * first entry is the player. Screen puts the parsed tournament in CurrentConfig before opening the
 * screen, so the screen reads it as it appears. Entering creates and saves a tournament, and a new
 * menu load restores it, depending on the stored build id. ReturnFromRace sets the end-of-race
 * flags and re-activates MainMenu, which sends the player to the tournament screen or the triumph.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tournament screen, entering a tournament, the saved settings and the return from
/// a tournament race.
/// </summary>
public class TournamentTests : SceneTest
{
	// Opens the tournament screen on the given tournament (null: none).
	void Screen(string tournament)
	{
		// Must be set before Open, because the screen reads the tournament when it slides in.
		Config.tournament = tournament == null ? null : new Tournament(tournament);
		Open("ButtonTournament");
	}

	[Fact]
	public void NoTournamentInvitesThePlayerIn()
	{
		Screen(null);
		Assert.StartsWith("No active tournament", Text("TourLabel"));
		Assert.True(Shown("InterceptorTeaser"));
		Assert.True(Shown("ButtonNext"));
		Assert.False(Shown("ButtonRestart"));
		Assert.False(Shown("BottomLine"));
		Assert.False(Shown("NextPhase"));
	}

	[Fact]
	public void ContendersAreListedWithTheFirstPhase()
	{
		// With phase 0, every contender is listed, and names are cut ("A driver with a very"). The
		// first phase is Dockyard, Restart replaces Next, and Standing's x scale is 10/11.5, about
		// 0.870.
		Screen("0;0,A driver with a very long name;0,B;0,C");
		Assert.Equal("Tournament contenders:\n", Text("TourLabel"));
		Assert.Equal("1. A driver with a very\n2. B\n3. C\n", Text("Standing"));
		Assert.Equal("0\n0\n0\n", Text("Points"));
		Assert.Equal("The first phase is:", Text("BottomLine"));
		Assert.Equal("Dockyard", Text("NextPhase"));
		Assert.True(Shown("NextPhase"));
		Assert.False(Shown("ButtonNext"));
		Assert.True(Shown("ButtonRestart"));
		Assert.Equal(10f / 11.5f, Obj("Standing").transform.localScale.x, 3);
	}

	[Fact]
	public void AQualifiedPlayerSeesTheNextPhase()
	{
		// Standing sorts by points, 30, 20, 10, 10, 5, 0. Player ties E at 10 but is listed first,
		// and third place qualifies for Canyon.
		Screen("2;10,Player;30,A;20,B;5,C;0,D;10,E");
		Assert.Equal("Standing after 2 races:\n", Text("TourLabel"));
		Assert.Equal("1. A\n2. B\n3. Player\n4. E\n5. C\n6. D\n", Text("Standing"));
		Assert.Equal("You have qualified\nto the next phase:", Text("BottomLine"));
		Assert.Equal("Canyon", Text("NextPhase"));
		Assert.Equal(1f, Obj("Standing").transform.localScale.x);
	}

	[Fact]
	public void APlayerOutOfTheTournamentIsToldSo()
	{
		// Phase 1 reads "1 race" in the singular. Player's 0 ranks last, below E's 1, so the
		// player is out.
		Screen("1;0,Player;30,A;20,B;10,C;5,D;1,E");
		Assert.Equal("Standing after 1 race:\n", Text("TourLabel"));
		Assert.Equal("You have not qualified\nto the next phase.", Text("BottomLine"));
		Assert.False(Shown("NextPhase"));
	}

	[Fact]
	public void TheLastPhasesAndTheEnd()
	{
		// In phase 4, 20 points (tied with B) qualifies but 10 points (tied with C) does not. In
		// phase 5, a 40-point tie with A counts as a win.
		Assert.True(new Tournament("4;20,Player;30,A;20,B;10,C;5,D;1,E").PlayerQualified());
		Assert.False(new Tournament("4;10,Player;30,A;20,B;10,C;5,D;1,E").PlayerQualified());
		Assert.True(new Tournament("5;40,Player;40,A;20,B").PlayerWon());
		Screen("4;20,Player;30,A;20,B;10,C;5,D;1,E");
		Assert.Equal("Standing before the Great Final:\n", Text("TourLabel"));
		Assert.Equal("Depot", Text("NextPhase"));
		// Each later Screen needs a fresh host with a main menu and splash to open from.
		Start(false);
		Screen("5;40,Player;41,A;20,B");
		Assert.Equal("Final standing:\n", Text("TourLabel"));
		Assert.Equal("The Tournament is finished.", Text("BottomLine"));
		Start(false);
		Screen("5;50,Player;41,A;20,B");
		Assert.Equal("You have won the Tournament!", Text("BottomLine"));
	}

	[Fact]
	public void EnteringMakesAndSavesATournamentThenLoadsItsTrack()
	{
		// The user name becomes the first contender. Next leads to the car chooser inside
		// NewTournamentMenu, whose OK returns to TournamentMenu.
		Config.userName = "Ann";
		Open("ButtonTournament", "ButtonNext");
		Assert.Same(Obj("NewTournamentMenu").transform, Obj("CarChooser").transform.parent);
		Assert.Equal("TournamentMenu", Get<MenuShiftAction>("CarSelectButtonOk").targetMenu.name);
		Do("tap ButtonGo");
		Assert.Equal(TrackScript.getTrackName(Track.Dockyard), Application.loadedLevelName);
		Tournament made = Config.tournament;
		// A new tournament has phase 0, the player and five numbered opponents, all on 0 points,
		// and starts on Dockyard.
		Assert.Equal("0;0,Ann;0,Opponent 1;0,Opponent 2;0,Opponent 3;0,Opponent 4;0,Opponent 5", made.ToString());

		Application.LoadLevel(Scenes.MENU);
		// The saved phase 2 is resumed rather than replaced, so Go loads the third tour track.
		Config.tournament.phase = 2;
		Config.SaveTournament();
		Open("ButtonTournament", "ButtonNext", "ButtonGo");
		Assert.Equal(TrackScript.getTrackName(Tournament.TOUR_TRACKS[2]), Application.loadedLevelName);
		Assert.Equal(2, Config.tournament.phase);
	}

	[Fact]
	public void QuickRaceGoAfterATournamentIsAQuickRace()
	{
		Open("ButtonTournament", "ButtonNext");
		// After backing out of entry, Go from quick race loads Dockyard and clears the tournament,
		// even with the game mode forced to Tournament.
		Do("tap CarSelectButtonOk", "wait 1", "tap ButtonBack", "wait 1", "tap ButtonQuickRace", "wait 1");
		Config.gameMode = GameMode.Tournament;
		Do("tap ButtonGo");
		Assert.Equal(TrackScript.getTrackName(Track.Dockyard), Application.loadedLevelName);
		Assert.Null(Config.tournament);
	}

	[Fact]
	public void SettingsAndTheTournamentSurviveARestartOfTheSameBuild()
	{
		Config.tournament = new Tournament("3;10,Player;5,A");
		Config.SaveTournament();
		Config.car = CarBrand.Bun;
		// Reloading the menu restores the saved tournament and car. Music 0.5 and laps 2 are the
		// defaults.
		Application.LoadLevel(Scenes.MENU);
		Assert.Equal("3;10,Player;5,A", Config.tournament.ToString());
		Assert.Equal(CarBrand.Bun, Config.car);
		Assert.Equal(0.5f, Config.musicVolume);
		Assert.Equal(2, Config.lapsNumber);

		Config.ResetTournament();
		Assert.Null(Config.tournament);
		Assert.False(PlayerPrefs.HasKey("All.Tournament"));

		// A newer stored build id ignores the saved tournament but keeps its key. An older one
		// deletes the key and stores the current build id.
		PlayerPrefs.SetString("All.Tournament", "1;0,Player");
		PlayerPrefs.SetInt("All.BuildId", CurrentConfig.BUILD_ID + 1);
		Application.LoadLevel(Scenes.MENU);
		Assert.Null(Config.tournament);
		Assert.True(PlayerPrefs.HasKey("All.Tournament"));
		PlayerPrefs.SetInt("All.BuildId", CurrentConfig.BUILD_ID - 1);
		Application.LoadLevel(Scenes.MENU);
		Assert.Null(Config.tournament);
		Assert.False(PlayerPrefs.HasKey("All.Tournament"));
		Assert.Equal(CurrentConfig.BUILD_ID, PlayerPrefs.GetInt("All.BuildId"));
	}

	// The main menu comes back after a tournament race, as it does when its scene loads.
	void ReturnFromRace(string tournament)
	{
		// These fields must be set before re-activation, because MainMenu reads them as it becomes
		// active again.
		Config.tournament = new Tournament(tournament);
		Config.gameMode = GameMode.Tournament;
		Config.finishedTournamentRace = true;
		GameObject main = Obj("MainMenu");
		main.SetActiveRecursively(false);
		main.SetActiveRecursively(true);
	}

	[Fact]
	public void BackFromATournamentRaceShowsTheTournamentScreen()
	{
		ReturnFromRace("2;10,Player;5,A");
		// The flag is consumed on return. Phase 2 opens the tournament screen, while phase 5 shows
		// TournamentTriumph instead.
		Assert.False(Config.finishedTournamentRace);
		Assert.Null(Obj("MainMenu"));
		Assert.NotNull(Obj("TournamentMenu"));
		Assert.NotNull(Obj("TitleTournament"));
		Assert.Null(Obj("TournamentTriumph"));

		// A fresh host is needed because the first return replaced MainMenu.
		Start(false);
		ReturnFromRace("5;10,Player;5,A");
		Assert.NotNull(Obj("TournamentTriumph"));
		Assert.Null(Obj("TournamentMenu"));
	}
}
