/// <summary>
/// Listed in CarCameraBase.CAMERA_TYPES; no CameraType selects it yet.
/// </summary>
public class DriverCamera : CarCameraBase {
}
