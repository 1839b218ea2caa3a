/*
 * Drives the game from text commands: the constructor prepares the engine host and loads the menu,
 * and Run turns each line into a report, a wait or an input. Game time moves only when
 * EngineHost.Frame runs, from Wait or from the two frames each key or tap takes. A script's timing
 * is therefore counted in frames of Time.FRAME seconds.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the host engine's part: registers the scenes, loads the main menu and turns command lines
/// into input and frames.
/// </summary>
public class Host
{
	public Host(string prefsFile, bool free)
	{
		// Prefs and build type are set before LoadLevel builds the first scene, so that scene
		// starts with them already in place.
		EngineHost.Reset();
		PlayerPrefs.Open(prefsFile);
		CurrentConfig.BUILD_TYPE = free ? BuildType.Free : BuildType.Full;
		EngineHost.RegisterScene(Scenes.MENU, Scenes.Menu);
		foreach (string level in TrackScript.TRACK_NAMES) { EngineHost.RegisterScene(level, Scenes.Track); }
		Application.LoadLevel(Scenes.MENU);
	}

	public void Wait(float seconds)
	{
		// Seconds become whole frames of 0.02 s: wait 1 gives 50 frames, and a zero or negative
		// wait runs none.
		int frames = (int)Math.Round(seconds / Time.FRAME);
		for (int i = 0; i < frames; i++) { EngineHost.Frame(); }
	}

	// Runs one command line; gives back what it has to say, or null.
	public string Run(string line)
	{
		// Runs of spaces count as one separator, so a blank line gives no words and returns null.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float number;
		KeyCode key;
		if (words.Length == 0) {
			return null;
		} else if (words[0] == "show" && words.Length == 1) {
			return Show();
		} else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
			Wait(number);
		} else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key)) {
			Input.Key(key, false);
			EngineHost.Frame();
			Input.Key(key, true);
			EngineHost.Frame();
		} else if (words[0] == "tap" && (words.Length == 2 || words.Length == 3)) {
			GameObject target = GameObject.Find(words[1]);
			Collider collider = target == null ? null : target.GetComponent<Collider>();
			if (collider == null) { return "no live object with a collider named " + words[1]; }
			number = 0.5f;
			if (words.Length == 3 && !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
				return "cannot read: " + line;
			}
			Bounds b = collider.bounds;
			// The optional fraction picks x across the collider's box, at its vertical centre. A
			// box from x 7 to 11 with 0.25 gives x 8, and the default 0.5 gives the centre. Values
			// outside 0 to 1 land outside the box.
			Vector2 point = new Vector2(b.min.x + number * b.size.x, b.center.y);
			Input.Press(point, false);
			EngineHost.Frame();
			Input.Press(point, true);
			EngineHost.Frame();
		} else {
			return "cannot read: " + line;
		}
		return null;
	}

	// What the screen holds: shown objects (texts with their text, tinted ones with their colour),
	// the buttons that take a tap now, the volumes, and in a race the camera.
	string Show()
	{
		StringBuilder text = new StringBuilder("level: " + Application.loadedLevelName + "\n");
		foreach (GameObject o in EngineHost.Objects) {
			Renderer r = o.GetComponent<Renderer>();
			if (r == null || !r.enabled || !o.activeInHierarchy) { continue; }
			TextMesh mesh = o.GetComponent<TextMesh>();
			text.Append("shown: " + o.name);
			if (mesh != null) { text.Append(" \"" + mesh.text.Replace("\n", " / ") + "\""); }
			// Only tints other than white are printed, so plain placeholders show their name
			// alone.
			if (r.material.color != Color.white) { text.Append(" " + r.material.color); }
			text.Append("\n");
		}
		text.Append("tappable:");
		foreach (GameObject o in EngineHost.Objects) {
			Collider c = o.GetComponent<Collider>();
			if (c != null && c.enabled && o.activeInHierarchy) { text.Append(" " + o.name); }
		}
		text.Append("\n");
		if (Camera.main.audio != null) {
			// The music figure is what is heard: source volume times listener volume unless the
			// source ignores the listener. So 0.8 and 0.5 give 0.40, or 0.80 when ignored.
			text.Append(string.Format(CultureInfo.InvariantCulture, "music volume: {0:0.00}, effects volume: {1:0.00}\n",
				Camera.main.audio.volume * (Camera.main.audio.ignoreListenerVolume ? 1f : AudioListener.volume), AudioListener.volume));
		}
		CarCameraBase race = Camera.main.GetComponent<CarCameraBase>();
		if (race != null) {
			text.Append(string.Format(CultureInfo.InvariantCulture, "camera: {0} at {1}, field of view {2:0.0}\n",
				race.GetType().Name, race.transform.position, Camera.main.fieldOfView));
		}
		return text.ToString();
	}
}
