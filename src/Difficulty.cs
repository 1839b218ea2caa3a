/// <summary>
/// Stored as its int value; value 0 is the easiest level.
/// </summary>
public enum Difficulty {
	Easy = 0,
	Medium,
	Hard
}
