/// <summary>
/// Why a DrawnObject is destroyed; it is passed to DestroyDrawnObject.
/// </summary>
public enum DeathReasonID
{
	ReachedTarget,
}
