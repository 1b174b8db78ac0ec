using UnityEngine;

public static class ShopSaveManager
{
	public const string k_hardCoinPurchasedKey = "HardCoinPurchased_"	;
	
	/// <summary>
	/// Whether that pack was ever bought, as saved under its save id.
	/// </summary>
	public static bool HardCoinEverPurchased(PremiumCurrencyPackDefinition def)
	{
		return PlayerPrefs.GetInt(k_hardCoinPurchasedKey + def.SaveID) == 1;
	}
}
