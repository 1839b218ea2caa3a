/*
 * Holds the game's current settings on a MonoBehaviour and mirrors most of them into PlayerPrefs.
 * The constructor first compares the saved build id with BUILD_ID to decide whether a stored
 * tournament is kept or reset, then reads every other setting back with defaults. Most property
 * setters write the new value straight to an "All." or "QuickRace." key without flushing; only
 * SaveTournament, ResetTournament, SaveAchievements and the constructor call PlayerPrefs.Save.
 * Time-trial records and ghost recordings live under keys built from difficulty, track name and
 * car, so those and remoteGhost must be set before any ghost or time method runs.
 */
using System;
using System.Text;
using System.Linq;
using UnityEngine;

public class CurrentConfig : MonoBehaviour
{
	[HideInInspector]
	public GameMode gameMode = GameMode.QuickRace;
	[HideInInspector]
	public bool gameJustStarted = true;

	[HideInInspector]
	public MultiplayerMode multiplayerMode = MultiplayerMode.SinglePlayer;
	[HideInInspector]
	public bool remoteGhost = false;
	/// <summary>
	/// Cached ghost recording; null means not loaded yet, which makes LoadGhost call PreloadGhost
	/// to fill it.
	/// </summary>
	public string aGhost = null;
	[HideInInspector]
	public bool reverseMode = false;
	[HideInInspector]
	public bool versusMode = false;
	[HideInInspector]
	public bool reflipEnabled = false;
	[HideInInspector]
	public bool executingMenuAction = false;

	[HideInInspector]
	public static BuildType BUILD_TYPE = BuildType.Full;

	public string userName {
		get {
			return _userName;
		}
		set {
			// Cancelling by name stops only Invoke or InvokeRepeating calls of
			// GetCurrentOFUserName scheduled on this same component.
			_userName = value;
			PlayerPrefs.SetString ("All.UserName", value);
			//Revert periodic get of updated playername in Scoreboard
			CancelInvoke ("GetCurrentOFUserName");
		}
	}
	public int opponentsNumber {
		get {
			return _opponentsNumber;
		}
		set {
			_opponentsNumber = value;
			PlayerPrefs.SetInt ("QuickRace.OpponentNumber", value);
		}
	}
	public int lapsNumber {
		get {
			return _lapsNumber;
		}
		set {
			_lapsNumber = value;
			PlayerPrefs.SetInt ("QuickRace.LapsNumber", value);

		}
	}
	public CarBrand car {
		get {
			return _car;
		}
		set {
			_car = value;
			PlayerPrefs.SetInt ("All.Car", (int)value);
		}

	}

	public Track track {
		get {
			return _track;
		}
		set {
			_track = value;
			PlayerPrefs.SetInt ("All.Track", (int)value);
		}

	}
	public CameraType cameraType {
		get {
			return _cameraType;
		}
		set {
			_cameraType = value;
			PlayerPrefs.SetInt ("All.CameraType", (int)value);
		}
	}
	public ScreenOrientation orientation {
		get {
			return _orientation;
		}
		set {
			_orientation = value;
			PlayerPrefs.SetInt ("All.Orientation", (int)value);

		}
	}
	public SteeringMode steeringMode {
		get {
			return _steeringMode;
		}
		set {
			_steeringMode = value;
			PlayerPrefs.SetInt ("All.SteeringMode", (int)value);
		}
	}
	public CarPhysicsMode carPhysicsMode {
		get {
			return _carPhysicsMode;
		}
		set {
			_carPhysicsMode = value;
			PlayerPrefs.SetInt ("All.CarPhysicsMode", (int)value);
		}
	}

	/// <summary>
	/// Backing fields; their initial values are replaced by the constructor's PlayerPrefs reads,
	/// except _carPhysicsMode, which is forced to Old there.
	/// </summary>
	private string _userName;
	private int _opponentsNumber;
	private int _lapsNumber;
	private CarBrand _car = CarBrand.Beetle;
	private Track _track = Track.Dockyard;
	private CameraType _cameraType;
	private ScreenOrientation _orientation = ScreenOrientation.Portrait;
	private SteeringMode _steeringMode;
	private CarPhysicsMode _carPhysicsMode;
	[HideInInspector]
	public const bool DBG_NO_SKIDMARS = false;
	[HideInInspector]
	public const bool DBG_NO_SKIDSMOKE = false;
	[HideInInspector]
	public const bool DBG_NO_SKIDSOUND = false;
	[HideInInspector]
	public const bool DBG_NO_DRAG = false;
	[HideInInspector]
	public const bool DBG_ALL_SAME_CAR = false;
	[HideInInspector]
	public const bool DBG_NO_POWERUPS = false;
	[HideInInspector]
	public const bool DBG_NO_OBSTACLES = false;
	[HideInInspector]
	public const bool DBG_NO_COLL_HELPER = false;
	[HideInInspector]
	public const bool DBG_NO_TIMER = false;
	[HideInInspector]
	public const bool DBG_NO_CAR_LABELS = false;
	[HideInInspector]
	public const bool DBG_NO_ENGINE_SOUND = false;
	[HideInInspector]
	public const bool DBG_NO_WRONG_WAY_HELPER = false;
	[HideInInspector]
	public const bool DBG_AI_NO_PASSING = false;
	[HideInInspector]
	public const bool DBG_AI_NO_RETRACTING = false;
	/// <summary>
	/// Compared with the saved All.BuildId in the constructor; raising it makes the next start
	/// discard the saved tournament.
	/// </summary>
	[HideInInspector]
	public const int BUILD_ID = 101;
	[HideInInspector]
	public const string BUY_URL = "market://details?id=pl.brasavo.cardust.full";
	[HideInInspector]
	public const int MAX_OPP_NUMBER = 5;
	[HideInInspector]
	public const int MAX_LAPS_NUMBER = 4;
	[HideInInspector]
	public const int OBSTACLE_NUMBER = 3;
	[HideInInspector]
	public const float DELAY_AFTER_FINISH = 2;
	[HideInInspector]
	public const float SPLIT_SCREEN_BOUND = 0.04f;
	[HideInInspector]
	public int trackingAINumber;
	[HideInInspector]
	public bool trackingPlayer = true;

	/// <summary>
	/// Stores a record time and its recording under one prefix. With Easy difficulty and car Beetle
	/// the keys are TimeTrial.Easy.&lt;track name&gt;.Beetle.time and .ghost; Hard leaves out the
	/// difficulty segment. HasGhost and HasPersonalGhost check for exactly these two keys.
	/// </summary>
	public void SaveGhost (float time, string recording)
	{
		string diff = string.Empty;
		if (difficulty != Difficulty.Hard) {
			diff = difficulty.ToString () + ".";
		}
		string pref = "TimeTrial." + diff + TrackScript.getTrackName (track) + "." + car;
		PlayerPrefs.SetFloat (pref + ".time", time);
		PlayerPrefs.SetString (pref + ".ghost", recording);
	}

	/// <summary>
	/// Once aGhost holds a non-null value it is returned as is, even after track, car or difficulty
	/// change, until aGhost is set back to null.
	/// </summary>
	public string LoadGhost ()
	{
		if (aGhost == null) {
			PreloadGhost ();
		}
		Debug.Log ("-----Returning pre-loaded ghost");
		return aGhost;
	}

	/// <summary>
	/// Fills aGhost from either the local recording or a remote one; the remote branch also records
	/// the ghost owner's time and name for LoadTopTime and LoadOFGhostName.
	/// </summary>
	public void PreloadGhost ()
	{
		Debug.Log ("-----PRE_Loading ghost");
		string dataSave = null;

		if (!remoteGhost) {
			string diff = string.Empty;
			if (difficulty != Difficulty.Hard) {
				diff = difficulty.ToString () + ".";
			}
			string gKey = "TimeTrial." + diff + TrackScript.getTrackName (track) + "." + car + ".ghost";
			// PlayerPrefs.GetString returns an empty string for a missing key, so with no saved
			// recording aGhost becomes empty rather than null.
			dataSave = PlayerPrefs.GetString (gKey);
		} else {
			Debug.Log ("-----Reading ghost for android");
			string[] data = null;
			// Expects three strings: recording, owner name and time. Any missing element leaves
			// aGhost null and returns before the .of keys are touched.
			if (data == null || data.Length < 3 || data[0] == null || data[1] == null || data[2] == null) {
				aGhost = null;
				return;
			}

			dataSave = data [0];
			string name = data [1];
			// float.Parse uses the current culture and throws on text that isn't a number.
			float time = float.Parse(data[2]);
			Debug.Log ("-----Read ghost from SL. Ghost size:" + dataSave.Length + ". Ghost name: " + name + ", time " + time);
			// Remote keys carry no difficulty segment, e.g. TimeTrial.<track name>.Beetle.of.time,
			// whatever the current difficulty.
			string pref = "TimeTrial." + TrackScript.getTrackName (track) + "." + car;
			// A zero or negative time leaves any earlier .of.time value in place, while the name
			// is always overwritten.
			if (time > 0) {
				PlayerPrefs.SetFloat (pref + ".of.time", time);
			}
			PlayerPrefs.SetString (pref + ".of.name", name);
		}

		aGhost = dataSave;

	}

	/// <summary>
	/// Returns false whenever a remote ghost is selected, since only locally saved keys are checked
	/// here.
	/// </summary>
	public bool HasGhost ()
	{
		if (remoteGhost) {
			return false;
		}
		string diff = string.Empty;
		if (difficulty != Difficulty.Hard) {
			diff = difficulty.ToString() + ".";
		}
		string pref = "TimeTrial." + diff + TrackScript.getTrackName (track) + "." + car;
		return PlayerPrefs.HasKey(pref + ".time") && PlayerPrefs.HasKey(pref + ".ghost");
	}
	/// <summary>
	/// Same key check as HasGhost but ignores remoteGhost, so it tells whether the player's own
	/// record exists even while a remote ghost is selected.
	/// </summary>
	public bool HasPersonalGhost ()
	{
		string diff = string.Empty;
		if (difficulty != Difficulty.Hard) {
			diff = difficulty.ToString() + ".";
		}
		string pref = "TimeTrial." + diff + TrackScript.getTrackName (track) + "." + car;
		return PlayerPrefs.HasKey(pref + ".time") && PlayerPrefs.HasKey(pref + ".ghost");
	}

	public float LoadTopTime ()
	{
		string diff = string.Empty;
		// The difficulty segment is dropped for remote ghosts to match the keys PreloadGhost
		// writes.
		if (difficulty != Difficulty.Hard && !remoteGhost) {
			diff = difficulty.ToString () + ".";
		}
		string ret = "TimeTrial." + diff + TrackScript.getTrackName (track) + "." + car + (remoteGhost ? ".of" : String.Empty) + ".time";
		// PlayerPrefs.GetFloat returns 0 for a missing key, so 0 means no stored time.
		return PlayerPrefs.GetFloat (ret);
	}
	//NOTE! this will return personal top time even for reading Online Friends - resulting in comparison against own record
	public float LoadPersonalTopTime ()
	{
		string diff = string.Empty;
		if (difficulty != Difficulty.Hard) {
			diff = difficulty.ToString () + ".";
		}
		string ret = "TimeTrial." + diff + TrackScript.getTrackName (track) + "." + car + ".time";
		return PlayerPrefs.GetFloat (ret);
	}
	public string LoadOFGhostName ()
	{
		// Returns an empty string if PreloadGhost never stored a name for this track and car.
		String ret = "TimeTrial." + TrackScript.getTrackName (track) + "." + car + ".of.name";
		return PlayerPrefs.GetString (ret);
	}
	//---------------
	public bool CanBeRestarted ()
	{
		// Tournament races can't be restarted; every other game mode can.
		if (gameMode == GameMode.Tournament) {
			return false;
		}
		return true;
	}
	//---------------
	public Tournament tournament {
		get {
			return _tournament;
		}
		set {
			_tournament = value;
		}
	}
	/// <summary>
	/// Serialises the tournament with ToString and flushes to disk; the constructor rebuilds it
	/// from that string only when the build id matches. Does nothing if no tournament is set.
	/// </summary>
	public void SaveTournament ()
	{
		if (_tournament != null) {
			PlayerPrefs.SetString ("All.Tournament", _tournament.ToString ());
			PlayerPrefs.Save ();
		}
	}
	public void ResetTournament ()
	{
		// Clears both the stored and the in-memory tournament, so a new one must be assigned and
		// saved again.
		PlayerPrefs.DeleteKey ("All.Tournament");
		PlayerPrefs.Save ();
		_tournament = null;
	}
	/// <summary>
	/// Held in memory only; unlike most settings it isn't written to PlayerPrefs.
	/// </summary>
	public bool finishedTournamentRace {
		get {
			return _finishedTournamentRace;
		}
		set {
			_finishedTournamentRace = value;
		}
	}
	private Tournament _tournament;
	private bool _finishedTournamentRace;
	//-----------------
	public float musicVolume {
		get {
			return _musicVolume;
		}
		set {
			_musicVolume = value;
			PlayerPrefs.SetFloat ("All.MusicVolume", value);
		}
	}
	public float fxVolume {
		get {
			return _fxVolume;
		}
		set {
			_fxVolume = value;
			PlayerPrefs.SetFloat ("All.FXVolume", value);
		}
	}

	private float _musicVolume;
	private float _fxVolume;
	//-----------------
	public Difficulty difficulty {
		get {
			return _difficulty;
		}
		set {
			// Changing difficulty changes the key prefix used by every local time-trial method, so
			// records saved under one difficulty aren't found under another.
			_difficulty = value;
			PlayerPrefs.SetInt ("All.Difficulty", (int)value);
		}
	}

	private Difficulty _difficulty;
	//-----------------
	public Achievements achievements {
		get {
			return _achievements;
		}
		set {
			_achievements = value;
		}
	}

	/// <summary>
	/// Writes the achievements string and flushes; the constructor passes the same stored string
	/// back to the Achievements constructor.
	/// </summary>
	public void SaveAchievements ()
	{
		if (_achievements != null) {
			Debug.Log ("Saving achievements structure:" + _achievements.ToString ());
			PlayerPrefs.SetString ("All.Achievements", _achievements.ToString());
			PlayerPrefs.Save ();
		}
	}

	private Achievements _achievements;
	//-----------------
	public CurrentMenu CurrentMenu {
		get {
			return currentMenu;
		}
		set {
			Debug.Log ("Change CurrentMenu to: " + value);
			currentMenu = value;
		}
	}

	private CurrentMenu currentMenu;

	/// <summary>
	/// The build check runs before anything else is loaded. A missing All.BuildId defaults to
	/// BUILD_ID, so a first start counts as the same build. Example: saved 100 with BUILD_ID 101
	/// resets the tournament, saved 101 restores it, saved 102 only logs a warning.
	/// </summary>
	public CurrentConfig ()
	{
		int buildId = PlayerPrefs.GetInt ("All.BuildId", CurrentConfig.BUILD_ID);
		if (buildId < CurrentConfig.BUILD_ID) {
			Debug.Log ("CC WARNING: Detected newer build version vs. saved preferences.");
			Debug.Log ("CC WARNING: Forced to reset Tournament.");
			//This is Paid build update -> reseting Tournament
			ResetTournament ();
		} else if (buildId > CurrentConfig.BUILD_ID) {
			Debug.LogWarning ("CC WARNING: Detected older build version vs. saved preferences. This is unexpected!");
		} else {
			Debug.Log ("CC: Same build version vs. saved prefs.");
			//This is the same build options -> load last menu tourament
			string tourStr = PlayerPrefs.GetString ("All.Tournament", null);
			// Only a non-null, non-blank stored string is parsed into a Tournament; otherwise
			// _tournament stays null.
			if (tourStr != null && !tourStr.Trim ().Equals (string.Empty)) {
				this._tournament = new Tournament (tourStr);
			}
		}
		_userName = PlayerPrefs.GetString ("All.UserName", "Player");
		_car = (CarBrand)PlayerPrefs.GetInt ("All.Car", (int)CarBrand.Beetle);
		_track = (Track)PlayerPrefs.GetInt ("All.Track", (int)Track.Dockyard);
		_opponentsNumber = PlayerPrefs.GetInt ("QuickRace.OpponentNumber", 3);//3
		_lapsNumber = PlayerPrefs.GetInt ("QuickRace.LapsNumber", 2);//2
		this._musicVolume = PlayerPrefs.GetFloat ("All.MusicVolume", 0.5f);//0.5
		this._fxVolume = PlayerPrefs.GetFloat ("All.FXVolume", 0.7f);//0.7
		this._difficulty = (Difficulty)PlayerPrefs.GetInt ("All.Difficulty", (int)Difficulty.Easy);
		this._steeringMode = (SteeringMode)PlayerPrefs.GetInt ("All.SteeringMode", (int)SteeringMode.Classic);
		this._cameraType = (CameraType)PlayerPrefs.GetInt ("All.CameraType", (int)CameraType.Bird);
		this._orientation = (ScreenOrientation)PlayerPrefs.GetInt ("All.Orientation", 
			(int)ScreenOrientation.Portrait);
		//now always old physics
		this._carPhysicsMode = CarPhysicsMode.Old;

		string achievementsStr = PlayerPrefs.GetString ("All.Achievements", null);
		// An Achievements object is created even when nothing was stored, so achievements is
		// non-null after construction.
		this._achievements = new Achievements (achievementsStr);

		// Every new config starts in quick race mode regardless of any saved state.
		gameMode = GameMode.QuickRace;

		// Stores the current build id so the next start takes the same-build branch.
		PlayerPrefs.SetInt ("All.BuildId", CurrentConfig.BUILD_ID);
		PlayerPrefs.Save ();

		Debug.Log ("Current Config --- initializing slFacade");

	}

}
