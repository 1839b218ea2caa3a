/*
 * Drives the main menu through text commands on a fresh host that the base class starts for each
 * test. Commands such as "wait", "tap" and "key" advance time or send input, and the tests then
 * read scene objects, components and the shared CurrentConfig. Most tests first wait out the
 * two-second splash, because the menu buttons take no taps before then. Output captures what taps
 * print, and the "show" command reports the tappable buttons and the active camera.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu, its splash, buttons, keys and credits, through the example's scene and its commands.
/// </summary>
public class MenuTests : SceneTest
{
	static readonly string[] MENU_BUTTONS = { "ButtonQuickRace", "ButtonTournament", "TourTeaser", "ButtonOptions", "ButtonCredits", "ButtonMoreGames" };

	[Fact]
	public void StartShowsTheSplashAndFreesTheButtonsAfterTwoSeconds()
	{
		// At the start, the splash is up and the buttons' colliders are off. TourTeaser does not
		// exist, because the base constructor starts a full build.
		Assert.True(Obj("Splash").active);
		foreach (string b in new[] { "ButtonQuickRace", "ButtonOptions" }) { Assert.False(Get<Collider>(b).enabled); }
		Assert.Equal(0.5f, Camera.main.audio.volume);
		Assert.True(Camera.main.audio.isPlaying);
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.False(AudioListener.pause);
		Assert.Null(Obj("TourTeaser"));
		// Nothing prints an Ads line during the first 1.9 seconds. That line appears only when
		// ButtonMoreGames is tapped.
		Assert.DoesNotContain("Ads:", Output("wait 1.9"));
		Assert.True(Shown("Splash"));
		Assert.False(Get<Animation>("Splash").IsPlaying("Fadeout"));
		Assert.False(Get<Collider>("ButtonOptions").enabled);
		// 1.9 + 0.2 = 2.1 seconds crosses the two-second mark, so the fade-out starts and the
		// buttons open.
		Do("wait 0.2");
		Assert.True(Get<Animation>("Splash").IsPlaying("Fadeout"));
		// TourTeaser is missing from the list because it only exists in the free build.
		Assert.Contains("tappable: ButtonQuickRace ButtonTournament ButtonOptions ButtonCredits ButtonMoreGames\n", host.Run("show"));
	}

	[Fact]
	public void FreeBuildGreysTheTournamentButtonAndShowsTheTeaser()
	{
		// Replaces the host made by the base constructor with a free-build one.
		Start(true);
		Do("wait 2.1");
		Assert.Equal(Color.gray, Get<Renderer>("ButtonTournament").material.color);
		Assert.False(Get<Collider>("ButtonTournament").enabled);
		Assert.False(Get<MenuShiftAction>("ButtonTournament").enabled);
		Assert.True(Get<Collider>("TourTeaser").enabled);
		Assert.Contains("Application.OpenURL market://details?id=", Output("tap TourTeaser"));
		// Tapping the greyed tournament button does nothing, so no tournament plane appears even
		// after a second.
		Do("tap ButtonTournament", "wait 1");
		Assert.Null(Obj("TournamentMenu"));
	}

	[Fact]
	public void ATapSlidesToTheOptionsAndEscapeGoesBack()
	{
		Do("wait 2.1");
		// A raw press at screen point (0, 2) lands on ButtonOptions, as the tint check below
		// shows. One Frame then handles it.
		Input.Press(new Vector2(0, 2), false);
		EngineHost.Frame();
		Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1f), Get<Renderer>("ButtonOptions").material.color);
		Assert.True(GlobalMenuAudio.clickAudio.isPlaying);
		Assert.True(GlobalMenuAudio.shiftAudio.isPlaying);
		// The options plane starts at x 60 and has slid to the origin by 1.1 seconds. The menu
		// action flag is still set at 0.1 seconds and cleared by then.
		Assert.Equal(60f, Obj("OptionsMenu").transform.position.x);
		Do("wait 0.1");
		Assert.True(Config.executingMenuAction);
		Do("wait 1");
		Assert.False(Config.executingMenuAction);
		Assert.Null(Obj("MainMenu"));
		Assert.Equal(Vector3.zero.ToString(), Obj("OptionsMenu").transform.position.ToString());
		Assert.InRange(Obj("TitleOptions").transform.position.y, 14.2f, 14.5f);
		Assert.Equal(CurrentMenu.OPTIONS, Config.CurrentMenu);

		// From a sub-menu, Escape slides back to the main menu and restores the button tint
		// instead of quitting.
		Do("key Escape", "wait 1");
		Assert.False(EngineHost.quit);
		Assert.Null(Obj("OptionsMenu"));
		Assert.Null(Obj("TitleOptions"));
		Assert.Equal(Color.white, Get<Renderer>("ButtonOptions").material.color);
		Assert.Equal(CurrentMenu.MAIN_MENU, Config.CurrentMenu);
	}

	[Fact]
	public void EscapeQuitsOnlyWhereButtonOffIsAndMenuReloads()
	{
		Open("ButtonCredits");
		Do("key Escape", "wait 1");
		Assert.False(EngineHost.quit);
		// While a menu action is running, Escape does not quit.
		Config.executingMenuAction = true;
		Do("key Escape");
		Assert.False(EngineHost.quit);
		Config.executingMenuAction = false;
		Do("tap ButtonOptions", "wait 1");
		CurrentConfig before = Config;
		// The Menu key reloads the menu scene, which creates a new CurrentConfig and drops the
		// options plane. The splash then runs again, so only after 2.1 seconds does Escape on the
		// main menu quit.
		Do("key Menu");
		Assert.NotSame(before, Config);
		Assert.Equal(Scenes.MENU, Application.loadedLevelName);
		Assert.Null(Obj("OptionsMenu"));
		Do("wait 2.1", "key Escape");
		Assert.True(EngineHost.quit);
	}

	[Fact]
	public void CreditsAddTheirActionAndTheMenuKeyReloads()
	{
		Open("ButtonCredits");
		HideItHandler logo = Get<HideItHandler>("Logo");
		logo.HideMe();
		Assert.False(Shown("Logo"));
		Do("key Menu");
		Assert.NotNull(Obj("MainMenu"));
		Assert.Null(Obj("CreditsMenu"));
	}

	[Fact]
	public void CreditsScrollFadeInAndTakeTapsOnceBelow()
	{
		// Before scrolling, Credit3 is transparent and untappable. Credit0 is mostly opaque and
		// tappable, and the block sits near y 2.
		Open("ButtonCredits");
		Transform credits = Obj("Credits").transform;
		Assert.Equal(0f, Get<Renderer>("Credit3").material.color.a);
		Assert.False(Get<Collider>("Credit3").enabled);
		Assert.InRange(credits.position.y, 1.9f, 2.1f);
		Assert.InRange(Get<Renderer>("Credit0").material.color.a, 0.7f, 0.9f);
		Assert.True(Get<Collider>("Credit0").enabled);
		// After 30 seconds, Credit3 has risen to about y 6 and Credit0 has faded out.
		Do("wait 30");
		Assert.InRange(Obj("Credit3").transform.position.y, 6f, 6.1f);
		Assert.InRange(Get<Renderer>("Credit0").material.color.a, 0f, 0.1f);

		// The Transform taken on the first visit is read again, so the credits object persists.
		// Reopening restarts the scroll near y 0.12 with Credit0 transparent.
		Do("key Escape", "wait 1", "tap ButtonCredits", "wait 0.02");
		Assert.Equal(0.12f, credits.position.y, 3);
		Assert.Equal(0f, Get<Renderer>("Credit0").material.color.a);
	}

	[Fact]
	public void MoreGamesShowsTheAdsPage()
	{
		Do("wait 2.1");
		Assert.Contains("Ads: the more-games page would show here.", Output("tap ButtonMoreGames"));
	}

	[Fact]
	public void GoLoadsTheChosenTrackWithTheChosenCamera()
	{
		Open("ButtonOptions");
		// CameraPrev selects Follow, as the options tests check. TrackNext moves the quick-race
		// track to Blight, and Go loads it within 0.1 seconds.
		Do("tap CameraPrev", "key Escape", "wait 1", "tap ButtonQuickRace", "wait 1", "tap TrackNext", "tap ButtonGo", "wait 0.1");
		Assert.Equal(TrackScript.getTrackName(Track.Blight), Application.loadedLevelName);
		Assert.Equal(Track.Blight, Get<TrackScript>("Track").currentTrack);
		FollowCamera camera = Camera.main.GetComponent<FollowCamera>();
		Assert.True(camera.enabled);
		Assert.Same(Obj("PlayerCar").transform, camera.target);
		Assert.Contains("camera: FollowCamera at", host.Run("show"));
	}

	[Fact]
	public void OnlineFriendsPollsTwentyOneTimesAndStays()
	{
		Open("ButtonQuickRace");
		// Over 30 seconds the online-friends poll prints its status line exactly 21 times, and the
		// quick-race plane stays open.
		string polls = Output("tap ButtonOFsmall", "wait 30");
		Assert.Equal(21, Regex.Matches(polls, "Check Status counter").Count);
		Assert.NotNull(Obj("QuickRaceMenu"));
	}
}
