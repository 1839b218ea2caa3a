/// <summary>
/// Which build runs: Free offers Pickup and Beetle only, Full every car.
/// </summary>
public enum BuildType {
	Full,
	Free
}
