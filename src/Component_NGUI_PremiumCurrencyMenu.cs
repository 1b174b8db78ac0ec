using UnityEngine;

/// <summary>
/// The gem shop window.
/// </summary>
public class Component_NGUI_PremiumCurrencyMenu : MonoBehaviour
{
	/// <summary>
	/// True while the shop waits for a payment.
	/// </summary>
	public static bool InPay				;
	
	public static void SetInPayTrue()
	{
		InPay = true						;
	}
}
