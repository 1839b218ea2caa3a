using System;
using System.Linq;

/// <summary>
/// A tournament of PHASES races, one on each of TOUR_TRACKS, between the player (driver 0) and the
/// opponents. After each phase the last-ranked driver still in drops out, so after phase races the
/// first drivers.Length - phase of the standing are still in.
/// Stored as its ToString text, "phase;points,name;points,name..." in driver order; a name holds no ';'.
/// </summary>
public class Tournament {
	public static Track[] TOUR_TRACKS = { Track.Dockyard, Track.Blight, Track.Canyon, Track.Factory, Track.Depot };
	public static int PHASES = TOUR_TRACKS.Length;

	public class Driver {
		public string name;
	}

	public class Result {
		public int points;
	}

	/// <summary>
	/// Races finished: 0 before the first, PHASES once all are done.
	/// </summary>
	public int phase;
	public Driver[] drivers;
	public Result[] results;

	public Tournament(string playerName, int opponents) {
		drivers = new Driver[opponents + 1];
		results = new Result[opponents + 1];
		for (int i = 0; i <= opponents; i++) {
			drivers[i] = new Driver { name = (i == 0 ? playerName : "Opponent " + i) };
			results[i] = new Result();
		}
	}

	public Tournament(string saved) {
		string[] parts = saved.Split(';');
		phase = int.Parse(parts[0]);
		drivers = new Driver[parts.Length - 1];
		results = new Result[parts.Length - 1];
		for (int i = 0; i < drivers.Length; i++) {
			int comma = parts[i + 1].IndexOf(',');
			results[i] = new Result { points = int.Parse(parts[i + 1].Substring(0, comma)) };
			drivers[i] = new Driver { name = parts[i + 1].Substring(comma + 1) };
		}
	}

	public override string ToString() {
		string text = phase.ToString();
		for (int i = 0; i < drivers.Length; i++) {
			text += ";" + results[i].points + "," + drivers[i].name;
		}
		return text;
	}

	/// <summary>
	/// Driver indices in rank order: most points first, ties in driver order.
	/// </summary>
	public int[] DriverStanding() {
		return Enumerable.Range(0, drivers.Length).OrderByDescending(n => results[n].points).ToArray();
	}

	public bool PlayerQualified() {
		return Array.IndexOf(DriverStanding(), 0) < drivers.Length - phase;
	}

	public bool PlayerWon() {
		return phase == PHASES && DriverStanding()[0] == 0;
	}
}
