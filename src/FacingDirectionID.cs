/// <summary>
/// Which way a sprite faces, or which way it is turning to face.
/// </summary>
public enum FacingDirectionID
{
	Left,
	Right,
	FlippingLeft,
	FlippingRight,
}
