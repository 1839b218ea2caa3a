/*
 * Tests each option of the options plane, plus the laps buttons of the quick-race plane, by
 * tapping their colliders. Every test starts with the options plane already open. Each tap changes
 * a CurrentConfig field, stores it under an "All." PlayerPrefs key and updates a TextMesh label,
 * and the tests check all three.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The options plane and the laps buttons, through taps.
/// </summary>
public class OptionsTests : SceneTest
{
	/// <summary>
	/// Runs after the base constructor has made the host, so the plane opens on a fresh menu.
	/// </summary>
	public OptionsTests() { Open("ButtonOptions"); }

	[Fact]
	public void VolumeSlidersMeasureFromTheRightEdgeAndSnapToZero()
	{
		// The number after the collider name is the tap position along it, and volume is measured
		// from the right edge. So 0.25 gives 1 − 0.25 = 0.75.
		Do("tap MusicVolumeCollider 0.25");
		Assert.Equal(0.75f, Camera.main.audio.volume, 3);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("All.MusicVolume"), 3);
		Mesh bar = Get<MeshFilter>("MusicVolumeBar").mesh;
		Assert.Equal(-0.25f, bar.vertices[1].x, 3);
		Assert.Equal(-0.25f, bar.vertices[3].x, 3);
		Assert.Equal(0.85f, bar.uv[1].x, 3);

		// A tap at 0.95 would leave 0.05, which snaps to zero. Both bar checks fit vertex x = 0.5
		// − volume: 0.75 gives −0.25, and 0 gives 0.5.
		Do("tap FXVolumeCollider 0.95");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, Config.fxVolume);
		Assert.Equal(0.5f, Get<MeshFilter>("FXVolumeBar").mesh.vertices[1].x, 3);
		// Zero effects volume does not stop the audio source. The "show" report prints both
		// volumes to two decimals.
		Assert.True(Get<AudioSource>("Audio").isPlaying);
		Assert.Contains("music volume: 0.75, effects volume: 0.00\n", host.Run("show"));
	}

	[Fact]
	public void DifficultyCyclesBothWays()
	{
		// Prev from the starting value shows Hard. Next from Hard wraps to Easy, and the next Next
		// reaches Medium.
		Do("tap DifficultyPrev");
		Assert.Equal("Hard", Text("DifficultyText"));
		Assert.Equal("Full drift. No repositioning.\nObstacles. Bounds don't help.", Text("DifficultyExplanation"));
		Do("tap DifficultyNext");
		Assert.Equal(Difficulty.Easy, Config.difficulty);
		Do("tap DifficultyNext");
		Assert.Equal("Light drift. Repositioning.\nOne obstacle. Bounds help.", Text("DifficultyExplanation"));
		Assert.Equal((int)Difficulty.Medium, PlayerPrefs.GetInt("All.Difficulty"));
	}

	[Fact]
	public void SteeringShowsUnderscoresAsSpaces()
	{
		Do("tap SteeringPrev");
		Assert.Equal("Strong tilt", Text("SteeringText"));
		Assert.Equal("Heavy tilt to turn.", Text("SteeringExplanation"));
		Do("tap SteeringNext", "tap SteeringNext");
		Assert.Equal("Halves", Text("SteeringText"));
		Assert.Equal((int)SteeringMode.Halves, PlayerPrefs.GetInt("All.SteeringMode"));
	}

	[Fact]
	public void CameraModeCyclesBothWays()
	{
		Do("tap CameraPrev");
		Assert.Equal("Follow", Text("CameraText"));
		Assert.Equal("Chopper chasing the car.", Text("CameraExplanation"));
		Do("tap CameraNext", "tap CameraNext");
		Assert.Equal("TV chopper footage.", Text("CameraExplanation"));
		Assert.Equal((int)CameraType.Iso, PlayerPrefs.GetInt("All.CameraType"));
	}

	[Fact]
	public void PhysicsModeCyclesBothWays()
	{
		// Next gives New, Prev leaves it, and a second Prev returns to New, so this mode
		// alternates between two values.
		Do("tap PhysicsNext");
		Assert.Equal("New", Text("PhysicsText"));
		Do("tap PhysicsPrev", "tap PhysicsPrev");
		Assert.Equal(CarPhysicsMode.New, Config.carPhysicsMode);
		Assert.Equal((int)CarPhysicsMode.New, PlayerPrefs.GetInt("All.CarPhysicsMode"));
	}

	[Fact]
	public void OrientationToggles()
	{
		Do("tap ButtonOrientation");
		Assert.Equal("LandscapeLeft", Text("OrientationText"));
		Assert.Equal((int)ScreenOrientation.LandscapeLeft, PlayerPrefs.GetInt("All.Orientation"));
		Do("tap ButtonOrientation");
		Assert.Equal(ScreenOrientation.Portrait, Config.orientation);
	}

	[Fact]
	public void LapsRunFromOneToFourBothWays()
	{
		// Laps start at 2, so two Nexts give 4, a third wraps to 1, and Prev wraps back to 4. Laps
		// are saved under a "QuickRace." key.
		Do("key Escape", "wait 1", "tap ButtonQuickRace", "wait 1", "tap LapsNext", "tap LapsNext");
		Assert.Equal("4", Text("LapsDisplay"));
		Do("tap LapsNext");
		Assert.Equal("1", Text("LapsDisplay"));
		Do("tap LapsPrev");
		Assert.Equal(4, Config.lapsNumber);
		Assert.Equal(4, PlayerPrefs.GetInt("QuickRace.LapsNumber"));
	}
}
