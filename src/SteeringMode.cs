/// <summary>
/// Underscores are shown as spaces.
/// </summary>
public enum SteeringMode {
	Classic,
	Halves,
	Light_tilt,
	Strong_tilt
}
