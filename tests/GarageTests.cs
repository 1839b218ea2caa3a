/*
 * Checks the garage reached from the menu: stepping through cars and tracks, what a locked or
 * unavailable choice shows and which buttons it leaves, the car model being centred and turned,
 * and the records and ghosts kept in PlayerPrefs by track, car and difficulty. Most tests open the
 * garage through a menu button, act with scripted taps and waits, and then read the shared Config
 * and named scene objects.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The garage's car and track choice, locks, builds and records.
/// </summary>
public class GarageTests : SceneTest
{
	/// <summary>
	/// A button counts as active exactly when Obj returns an object for its name.
	/// </summary>
	static bool Active(string button) { return Obj(button) != null; }

	[Fact]
	public void CarChoiceCyclesWithModelPlateStatsAndHandling()
	{
		Open("ButtonQuickRace");
		Do("tap CarNext");
		Assert.Equal(CarBrand.Ratcar, Config.car);
		Assert.True(Shown("Ratcar"));
		Assert.False(Shown("Beetle"));
		Assert.True(Shown("PlateRatcar"));
		Assert.False(Shown("PlateBeetle"));
		Assert.Equal("Mass: 1000 kg", Text("PropMassText"));
		Assert.Equal("Top speed: 190 km/h", Text("PropTopSpeedText"));
		Assert.Equal(string.Empty, Text("UnaccessibleText"));
		// The bar count comes from the row of the default track, Dockyard, and the column of the
		// car's enum value minus one. With 2 bars, HandlingBar0 and HandlingBar1 show and bars 2
		// and 3 stay hidden.
		int bars = TrackScript.HANDLING_DIFFICULTY[(int)Track.Dockyard, (int)CarBrand.Ratcar - 1];
		for (int i = 0; i < 4; i++) { Assert.Equal(i < bars, Shown("HandlingBar" + i)); }

		// Three steps back from Ratcar wrap around to the locked Interceptor. Its model takes the
		// sixth ghost material, its stats go blank, and Go, ButtonOFsmall and Buy are all
		// withheld.
		Do("tap CarPrev", "tap CarPrev", "tap CarPrev");
		Assert.Equal(CarBrand.Interceptor, Config.car);
		Assert.Same(Get<CarManagement>("CarChooser").ghostMaterials[5], Get<Renderer>("Interceptor").material);
		Assert.Equal(string.Empty, Text("PropGripText"));
		Assert.Equal("This car is currently locked.\nWin the Tournament to unlock it.", Text("UnaccessibleText"));
		Assert.False(Active("ButtonGo"));
		Assert.False(Active("ButtonOFsmall"));
		Assert.False(Active("ButtonBuy"));
	}

	[Fact]
	public void CarPresentationCentresTheModelAndSpinsIt()
	{
		// The mesh's x range is 1 to 3, so centring shifts every vertex by (2, 0, 0), while y and
		// z stay put. The right vector (0.98, 0.17, 0) means the model has turned about 10 degrees
		// around z.
		GameObject model = new GameObject("Model", typeof(MeshFilter));
		Mesh mesh = new Mesh();
		mesh.vertices = new[] { new Vector3(1, 0, 0), new Vector3(3, 2, 1) };
		mesh.RecalculateBounds();
		model.GetComponent<MeshFilter>().mesh = mesh;
		model.AddComponent<CarPresentation>();
		Do("wait 0.5");
		Assert.Equal("(-1.00, 0.00, 0.00)", mesh.vertices[0].ToString());
		Assert.Equal("(1.00, 2.00, 1.00)", mesh.vertices[1].ToString());
		Assert.Equal("(0.98, 0.17, 0.00)", model.transform.right.ToString());
	}

	[Fact]
	public void TrackChoiceCyclesAndRockiesIsLocked()
	{
		Open("ButtonQuickRace");
		Do("tap TrackNext");
		Assert.Equal(Track.Blight, Config.track);
		Assert.True(Shown("Blight"));
		Assert.False(Shown("Dockyard"));
		Assert.True(Active("ButtonGo"));
		int bars = TrackScript.HANDLING_DIFFICULTY[(int)Track.Blight, (int)CarBrand.Beetle - 1];
		for (int i = 0; i < 4; i++) { Assert.Equal(i < bars, Shown("HandlingBar" + i)); }
		// Two steps back from Blight wrap to Rockies, which offers neither Go nor Buy while it is
		// locked.
		Do("tap TrackPrev", "tap TrackPrev");
		Assert.Equal(Track.Rockies, Config.track);
		Assert.True(Shown("Rockies"));
		Assert.False(Active("ButtonGo"));
		Assert.False(Active("ButtonBuy"));
	}

	[Fact]
	public void WinningTheTournamentUnlocksTheInterceptorAndRockies()
	{
		// The saved achievements and the saved car and track are read back when the menu loads, so
		// the garage opens on the Interceptor and Rockies, both unlocked.
		PlayerPrefs.SetString("All.Achievements", "win_dockyard,win_tournament");
		PlayerPrefs.SetInt("All.Car", (int)CarBrand.Interceptor);
		PlayerPrefs.SetInt("All.Track", (int)Track.Rockies);
		Application.LoadLevel(Scenes.MENU);
		Assert.Equal("win_dockyard,win_tournament", Config.achievements.ToString());
		Open("ButtonQuickRace");
		Assert.Equal(Color.white, Get<Renderer>("Interceptor").material.color);
		Assert.Equal("Power: 400 hp", Text("PropPowerText"));
		Assert.True(Active("ButtonGo"));
	}

	[Fact]
	public void TournamentGoTakesALockedTrackWithAnUnlockedCar()
	{
		PlayerPrefs.SetInt("All.Track", (int)Track.Rockies);
		Application.LoadLevel(Scenes.MENU);
		// Even though the saved track is Rockies, the tournament path still offers Go while the
		// car is unlocked. Stepping to a locked car takes Go away.
		Open("ButtonTournament", "ButtonNext");
		Assert.True(Active("ButtonGo"));
		Do("tap CarPrev", "tap CarPrev");
		Assert.False(Active("ButtonGo"));
	}

	[Fact]
	public void FreeBuildOffersToBuyTheOtherCarsAndTracks()
	{
		Start(true);
		Open("ButtonQuickRace");
		Do("tap CarNext");
		// In the free build, an unavailable car is drawn at alpha 0.3, and its Buy tap logs a
		// market link.
		Assert.Equal(new Color(1, 1, 1, 0.3f), Get<Renderer>("Ratcar").material.color);
		Assert.Equal("This car is not available.\nPurchase the full game to get it.", Text("UnaccessibleText"));
		Assert.False(Active("ButtonGo"));
		Assert.True(Active("ButtonBuy"));
		Assert.Contains("Application.OpenURL market://details?id=", Output("tap ButtonBuy"));
		Do("tap CarPrev", "tap TrackNext", "tap TrackNext");
		Assert.Equal(Track.Canyon, Config.track);
		Assert.False(Active("ButtonGo"));
		Assert.False(Active("ButtonBuy"));
		// Two steps back from Beetle reach the Interceptor, whose message asks both for the
		// purchase and for the tournament win.
		Do("tap CarPrev", "tap CarPrev");
		Assert.Equal("This car is not available. Purchase\nthe full game and win\nthe Tournament to get it.", Text("UnaccessibleText"));
	}

	[Fact]
	public void TheRecordBelongsToTrackCarAndDifficulty()
	{
		Open("ButtonQuickRace");
		// The record is saved for Ratcar, and Config is then set back to Beetle, so that tapping
		// Next selects Ratcar and shows the 83.5 s record.
		Config.car = CarBrand.Ratcar;
		Config.SaveGhost(83.5f, "ghost");
		Config.car = CarBrand.Beetle;
		Do("tap CarNext");
		Assert.Equal("Record: 83.50 s", Text("TrackRecord"));
		// After the difficulty changes, the label refreshes only once a track is reselected, and
		// the Medium key holds nothing.
		Config.difficulty = Difficulty.Medium;
		Do("tap TrackNext", "tap TrackPrev");
		Assert.Equal("No record yet", Text("TrackRecord"));
	}

	[Fact]
	public void GhostAndTopTimeKeys()
	{
		CurrentConfig cc = Config;
		string track = TrackScript.getTrackName(cc.track);
		cc.difficulty = Difficulty.Hard;
		cc.SaveGhost(70f, "hard");
		// A Hard time is stored without a difficulty part in its key, whereas Easy adds "Easy."
		// after "TimeTrial.".
		Assert.Equal(70f, PlayerPrefs.GetFloat("TimeTrial." + track + ".Beetle.time"));
		cc.difficulty = Difficulty.Easy;
		Assert.False(cc.HasGhost());
		cc.SaveGhost(90f, "easy");
		Assert.Equal("easy", PlayerPrefs.GetString("TimeTrial.Easy." + track + ".Beetle.ghost"));
		Assert.True(cc.HasGhost());
		Assert.Equal("easy", cc.LoadGhost());
		cc.difficulty = Difficulty.Hard;
		// LoadGhost keeps the ghost saved or loaded last, here "easy" even under Hard, until
		// PreloadGhost reads the current difficulty's key.
		Assert.Equal("easy", cc.LoadGhost());
		cc.PreloadGhost();
		Assert.Equal("hard", cc.LoadGhost());

		PlayerPrefs.SetFloat("TimeTrial." + track + ".Beetle.of.time", 60f);
		PlayerPrefs.SetString("TimeTrial." + track + ".Beetle.of.name", "Friend");
		cc.difficulty = Difficulty.Easy;
		cc.remoteGhost = true;
		// With remoteGhost set, the times and name come from the ".of." keys, which are set here
		// without a difficulty part. No ".of." ghost string is stored, so HasGhost is false and
		// preloading gives null. The personal Easy ghost and its 90 s remain.
		Assert.False(cc.HasGhost());
		Assert.True(cc.HasPersonalGhost());
		Assert.Equal(60f, cc.LoadTopTime());
		Assert.Equal(90f, cc.LoadPersonalTopTime());
		Assert.Equal("Friend", cc.LoadOFGhostName());
		cc.PreloadGhost();
		Assert.Null(cc.LoadGhost());
	}
}
