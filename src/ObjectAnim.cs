/// <summary>
/// Short animations of board objects.
/// </summary>
public static class ObjectAnim
{
	public static void PlayObjectHitByProjectile(DrawnObject obj)
	{
		Tween.PunchScale(obj.gameObject, "HitByProjectile", 0.3f)	;
	}
}
