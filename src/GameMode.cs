/// <summary>
/// The race kind a Go button stores before the race loads.
/// </summary>
public enum GameMode {
	QuickRace,
	Tournament
}
