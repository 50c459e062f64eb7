/// <summary>
/// The camera height that SmoothFollow eases toward.
/// </summary>
public class CameraRotation
{
	public static float y;
}
