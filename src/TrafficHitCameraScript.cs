/// <summary>
/// Frames its Target as the close-up camera does: after a traffic hit, and on the completion camera.
/// </summary>
public class TrafficHitCameraScript : CameraHITCloseUpLook
{
}
