/// <summary>
/// One player or split screen; SinglePlayer is the default, value 0.
/// </summary>
public enum MultiplayerMode {
	SinglePlayer,
	SplitScreen
}
