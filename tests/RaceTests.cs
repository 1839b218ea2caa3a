/*
 * Loads track levels with a chosen camera kind and checks how that camera follows the player's
 * car. Race writes the camera kind to PlayerPrefs before loading, so the level's start picks it
 * up. It then runs the host for the given time and returns the main camera's CarCameraBase. Near
 * compares vectors through their printed form.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// A track level's start puts the chosen camera on the player's car.
/// </summary>
public class RaceTests : SceneTest
{
	// Loads a track level with the camera kind stored in the options, and runs it for a while.
	CarCameraBase Race(CameraType type, float seconds, int level = 0)
	{
		// Must precede LoadLevel, because the camera kind is read as the level starts.
		PlayerPrefs.SetInt("All.CameraType", (int)type);
		Application.LoadLevel(TrackScript.TRACK_NAMES[level]);
		host.Wait(seconds);
		return Camera.main.GetComponent<CarCameraBase>();
	}

	/// <summary>
	/// Vector3.ToString rounds to one decimal, so this compares positions to that precision.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.Equal(expected.ToString(), actual.ToString()); }

	[Fact]
	public void EachCameraKindFollowsTheCarInItsOwnPose()
	{
		foreach (CameraType type in Enum.GetValues(typeof(CameraType))) {
			// Each kind gets its own level: kind 0 loads level 3, kind 1 loads level 4, and so on.
			// The loaded track's value matches that index.
			CarCameraBase cam = Race(type, 1, (int)type + 3);
			Assert.Equal((Track)((int)type + 3), Get<TrackScript>("Track").currentTrack);
			Assert.IsType(CarCameraBase.CAMERA_TYPES[(int)type], cam);
			Assert.True(cam.enabled);
			Transform car = Obj("PlayerCar").transform;
			Assert.Same(car, cam.target);
			Assert.Same(cam.transform, car.GetComponent<CarScript>().myCamera);
			Assert.Equal(10f, car.position.x, 3);
			if (type == CameraType.Follow) {
				Vector3 dir = ((FollowCamera)cam).currentDir;
				// The follow camera sits 10 units above the car, 4 back along its current
				// direction and 6 to the car's left.
				Near(car.position + new Vector3(0, 10, 0) - dir * 4 - car.right * 6, cam.transform.position);
			} else {
				Near(cam.GetInitialPosition(), cam.transform.position);
				Near(cam.GetInitialRotation() * Vector3.forward, cam.transform.forward);
			}
		}
		// This checks the camera left over from the last kind in the loop, which points down more
		// steeply than −0.5.
		Assert.True(Camera.main.transform.forward.y < -0.5f);
		// The iso camera sits at the offset (−20, 30, 20) from the car and looks down less steeply
		// than −0.9. The bird camera looks almost straight down.
		Near(Obj("PlayerCar").transform.position + new Vector3(-20, 30, 20), Race(CameraType.Iso, 1).transform.position);
		Assert.True(Camera.main.transform.forward.y > -0.9f);
		Assert.True(Race(CameraType.Bird, 1).transform.forward.y < -0.99f);
	}

	[Fact]
	public void FollowFieldOfViewEasesWithSpeedAndTimeWarp()
	{
		// The field of view is 59.4 after one 0.02-second step, eases to 50 within 4 seconds, and
		// widens to 80 with time warp on.
		CarCameraBase cam = Race(CameraType.Follow, 0.02f);
		Assert.Equal(59.4f, Camera.main.fieldOfView, 3);
		host.Wait(4);
		Assert.Equal(50f, Camera.main.fieldOfView, 1);
		cam.targetScript.timewarpOn = true;
		host.Wait(4);
		Assert.Equal(80f, Camera.main.fieldOfView, 1);
	}

	[Fact]
	public void SplitScreenRollsTheFollowCamera()
	{
		CarCameraBase cam = Race(CameraType.Follow, 1);
		Assert.True(Vector3.Dot(cam.transform.up, Vector3.up) > 0.5f);
		cam.targetScript.start.currentConfig.multiplayerMode = MultiplayerMode.SplitScreen;
		// Re-targeting with 90 while in split screen rolls the camera until its up vector is
		// horizontal.
		cam.SetAsTarget(cam.target, cam.targetScript, 90f);
		host.Wait(0.02f);
		Assert.Equal(0f, Vector3.Dot(cam.transform.up, Vector3.up), 3);
	}

	[Fact]
	public void SpectatingOrbitsAt21UnitsOrStopsAtTerrain()
	{
		CarCameraBase cam = Race(CameraType.Bird, 0.02f);
		// With a one-second delay, the camera holds its starting pose at 0.9 seconds. By 1.1
		// seconds it orbits 21 units from the car and faces it.
		cam.SetSpectacleWithDelay(1f);
		host.Wait(0.9f);
		Near(cam.GetInitialPosition(), cam.transform.position);
		host.Wait(0.2f);
		Assert.Equal(21f, (cam.transform.position - cam.target.position).magnitude, 2);
		Near(cam.target.position - cam.transform.position, cam.transform.forward * 21);

		cam = Race(CameraType.Iso, 0.02f);
		// The box is centred at y 5 with height 1, so it spans 4.5 to 5.5. The spectating camera
		// stops at its underside, y 4.5.
		GameObject hill = new GameObject("Hill", typeof(BoxCollider));
		hill.layer = LayerMask.NameToLayer("Terrain");
		hill.transform.position = new Vector3(0, 5, 0);
		hill.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		cam.SetSpectacle(true);
		host.Wait(0.5f);
		Assert.Equal(4.5f, cam.transform.position.y, 2);
		Assert.InRange((cam.transform.position - cam.target.position).magnitude, 4.5f, 20f);
	}
}
