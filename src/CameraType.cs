/// <summary>
/// Camera modes identified by fixed integer values from zero to two.
/// </summary>
public enum CameraType {
	Bird    = 0,
	Iso     = 1,
	Follow  = 2,
}
