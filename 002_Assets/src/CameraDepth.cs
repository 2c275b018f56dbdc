/// <summary>
/// Names three ascending depth levels, 10, 100 and 200, leaving unnamed values between them.
/// </summary>
public enum CameraDepth
{
	Overlay = 10,
	UGUI = 100,
	CustomRoom = 200,
}
