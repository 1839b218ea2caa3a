/*
 * Works out which track the loaded scene is and holds static per-track tables indexed by the Track
 * enum value. It also offers static checks for whether a track is locked or available in the
 * current build.
 */
using System;
using SmartLocalization;
using UnityEngine;
using Random=UnityEngine.Random;





public class TrackScript : MonoBehaviour {
	
	[HideInInspector]
	public Track currentTrack;
	
	[HideInInspector]
	public static string[] TRACK_NAMES = new string[] {
		"level_01_v12",
		"level_02_v02",
		"level_03_v02",
		"level_04_v01",
		"level_06_v01",
		"level_05_v02"
	};
	
	private void Awake() {
		// Track value i belongs to the scene named TRACK_NAMES[i]; if no name matches,
		// currentTrack keeps its default, Blight.
		for (int i = 0; i < TRACK_NAMES.Length; i++) {
			if (Application.loadedLevelName.Equals(TRACK_NAMES[i])) {
				currentTrack = (Track)i;
			}
		}

	}
	
	[HideInInspector]
	public static Achievement[] WIN_ACHIEVEMENT = new Achievement[]{
		Achievement.win_blight,
		Achievement.win_dockyard,
		Achievement.win_canyon,
		Achievement.win_factory,
		Achievement.win_depot,
		Achievement.win_rockies
	};
	
	[HideInInspector]
	public static float[] HIGH_TIRE_STIFF = new float[] {
		1f, 2.5f, 2.5f, 2.5f, 2.5f, 2f
	};

	[HideInInspector]
	public static float[] LOW_TIRE_STIFF = new float[] {
		0f, .3f, .3f, .3f, .3f, .2f
	};
	
	[HideInInspector]
	public static int[,] HANDLING_DIFFICULTY = new int[,] {
		{3, 3, 2, 4, 4, 3},
		{2, 1, 1, 2, 2, 2},
		{2, 3, 3, 4, 3, 4},
		{1, 2, 1, 2, 2, 2},
		{2, 1, 1, 2, 2, 2},
		{1, 2, 2, 3, 3, 3},
	};
	
	public GameObject[] obstaclePrefabs;

	public static bool isLocked(CurrentConfig cc) { //only call if you need to check mp, not sp, locking
		// Rockies is the only track locked here, until win_tournament is unlocked.
		if(cc.track == Track.Rockies && !cc.achievements.isUnlocked(Achievement.win_tournament)) {
			return true;
		}
		return false;
	}
	
	public static bool isAvailable(CurrentConfig cc) {
		// Blight and Dockyard are available in every build; other tracks only when BUILD_TYPE is
		// Full.
		if(cc.track == Track.Dockyard || cc.track == Track.Blight || CurrentConfig.BUILD_TYPE == BuildType.Full) {
			return true;
		}
		return false;
	}

	public static string getTrackName(Track t) {
		return TRACK_NAMES[(int)t];
	}
}

public enum Track {
	Blight,
	Dockyard,
	Canyon,
	Factory,
	Depot,
	Rockies
}
