using UnityEngine.Purchasing;

public static class Billing
{
	/// <summary>
	/// The store's products; null while no store has answered.
	/// </summary>
	public static ProductCollection RemoteStoreProducts	;
}
