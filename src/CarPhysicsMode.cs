/// <summary>
/// Two car physics modes; Old has int value 0, New 1.
/// </summary>
public enum CarPhysicsMode {
	Old,
	New
}
