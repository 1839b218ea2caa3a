/// <summary>
/// The side a menu slides in from: Right brings the target in from the right, Left from the left.
/// </summary>
public enum MenuShiftMode {
	Left,
	Right
}
