/*
 * Describes purchasable store packs read from a spreadsheet catalog: each row becomes one
 * definition with per-store product IDs, gem amount, prefabs, tags and up to three bundle items.
 * LoadDefinitions fills the static list and a map keyed by UnityID. It skips rows without an
 * AppleID, rows whose tags fail the store helper check, and IDs already loaded.
 * UpdateWithRemoteStoreData later copies each store product's localized title and price onto its
 * definition. Static getters then fetch definitions by fixed IDs, and separate static lookups
 * return fixed price and description text per product ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Purchasing;
using BrataRen.MergeDragons;

public class PremiumCurrencyPackDefinition {
	public GameObject IconPrefab;
	public GameObject ParticlesOnGotGemsDialog;
	/// <summary>
	/// Stays 0 when the row leaves the column blank, which keeps IsSubscription false.
	/// </summary>
	public int SubscriptionDays;
	public string UnityID;
	public string AppleProductID;
	public string GooglePlayProductID;
	public int NumberOfGems;
	public string DebugAnalyticsStoreItemName;	
	public bool LimitToOne;
	public string SaveID;
	public float Cost; //This is never used. We always use the LocalizedCost.
	public string SizzleTextLocKey;
	/// <summary>
	/// Null when the sheet has no Tag column; an empty list when the column exists but yields no
	/// array.
	/// </summary>
	public List<string> Tags;

	public bool IsCurrencyPack;

	public List<BundleItem> BundleItems = new List<BundleItem>();

	//These will usually be set at Run-time through changes we will make to the IAP Ext. Manager.
	public string LocalizedCost = "111111";
	public string LocalizedProductName = "\u3000";

	/// <summary>
	/// Reads each named column with an explicit conversion. The icon and particle prefabs are
	/// looked up only for non-empty names and are otherwise null.
	/// </summary>
	public PremiumCurrencyPackDefinition(ExcelRow row) {
		UnityID = (string)row["Unity ID"];		
		SaveID = (string)row["Save ID"];
		
		string iconPrefab = (string)row["Icon Prefab"];
		IconPrefab = !string.IsNullOrEmpty(iconPrefab) ? PrefabDB.GetPrefab(iconPrefab) : null;

		NumberOfGems = (int)row["Amount"];
		
		AppleProductID = (string)row["AppleID"];
		GooglePlayProductID = (string)row["GooglePlayID"];
		DebugAnalyticsStoreItemName = (string)row["Analytics Name"];
		LimitToOne = (bool)row["Limite to One?"];
		SizzleTextLocKey = (string)row["Key - Sizzle"];

		IsCurrencyPack = (bool)row["Currency Pack?"];
		Cost = (float)row["Cost"];

		string particlesGotGemsName = (string)row["Particle on Buy"];
		ParticlesOnGotGemsDialog = !string.IsNullOrEmpty(particlesGotGemsName) ? PrefabDB.GetPrefab(particlesGotGemsName) : null;

		if(row["Subscription Days"].HasValue) {
			SubscriptionDays = (int)row["Subscription Days"];
		}

		if(row.HasColumn("Tag")) {
			Tags = new List<string>();
			string[] rowTags = row["Tag"].StringArray();
			if(rowTags != null) {
				Tags.AddRange(rowTags);
			}
		}

		// Each of the three slots is added only when its ID cell has a value, so a row may carry
		// zero to three bundle items.
		TryLoadBundleItem(row, "Bundle Item 1", "Bundle Item 1 Count");
		TryLoadBundleItem(row, "Bundle Item 2", "Bundle Item 2 Count");
		TryLoadBundleItem(row, "Bundle Item 3", "Bundle Item 3 Count");
	}

	/// <summary>
	/// Exact, case-sensitive match of a product ID to a fixed display price; any unlisted ID
	/// returns "???". productid must not be null, since Equals is called on it.
	/// </summary>
	public static string GetPrice(string productid) {


		if (productid.Equals("premium_land")) {
			return "88元";
		} else if (productid.Equals("premium_land_2")) {
			return "328元";
		} else if (productid.Equals("dailypass1")) {
			return "30元";
		} else if (productid.Equals("medium")) {
			return "30元";
		} else if (productid.Equals("medium2x")) {
			return "30元";
		} else if (productid.Equals("tiny")) {
			return "10元";
		} else if (productid.Equals("tiny2x")) {
			return "10元";
		} else if (productid.Equals("small")) {
			return "20元";
		} else if (productid.Equals("small2x")) {
			return "20元";
		} else if (productid.Equals("large")) {
			return "68元";
		} else if (productid.Equals("large2x")) {
			return "68元";
		} else if (productid.Equals("verylarge")) {
			return "128元";
		} else if (productid.Equals("verylarge2x")) {
			return "128元";
		} else if (productid.Equals("timedbundlechest_1")) {
			return "10元";
		} else if (productid.Equals("timedbundlechest_2")) {
			return "10元";
		} else if (productid.Equals("starter_pack")) {
			return "10元";
		}

		return "???";

	}

	/// <summary>
	/// Gets the starter pack's price. It's price is handled separately as of 7/22/2016, so this function is retained mostly for historical purposes.
	/// </summary>
	/// <returns>The starter pack price.</returns>
	public string GetPriceStarterPack() {
		return "10元";
	}

	/// <summary>
	/// Unlisted IDs, including tiny and the land and chest packs, get the same default string that
	/// LocalizedProductName starts with.
	/// </summary>
	public static string GetDescription(string productid) {
		if (productid.Equals("medium")) {
			return "额外+100%";
		} else if (productid.Equals("medium2x")) {
			return "额外+220%";
		} else if (productid.Equals("tiny2x")) {
			return "额外+60%";
		} else if (productid.Equals("small")) {
			return "额外+25%";
		} else if (productid.Equals("small2x")) {
			return "额外+100%";
		} else if (productid.Equals("large")) {
			return "额外+194%";
		} else if (productid.Equals("large2x")) {
			return "额外+370%";
		} else if (productid.Equals("verylarge")) {
			return "额外+337%";
		} else if (productid.Equals("verylarge2x")) {
			return "额外+460%";
		} else {
			return "\u3000";
		}
	}

	public bool IsPremiumLand { get { return UnityID.Equals("premium_land"); } }
	/// <summary>
	/// Matches either of the two variants that GetPremiumLand2Definition chooses between.
	/// </summary>
	public bool IsPremiumLand2 { get { return UnityID.Equals("premium_land_2a") || UnityID.Equals("premium_land_2b"); } }
	public bool IsStarterPack { get { return UnityID.Equals("starter_pack"); } }
	public bool IsAlarmBonus { get { return UnityID.StartsWith("alarm_bonus_", StringComparison.Ordinal); } }
	public bool IsEventOffer { get { return UnityID.Equals("event_offer"); } }
	public bool IsTimedBundle { get { return UnityID.StartsWith("timedbundlechest_"); } }
	/// <summary>
	/// True only for a positive Subscription Days value read from the row.
	/// </summary>
	public bool IsSubscription { get { return SubscriptionDays > 0; } }
	#region Static Interface

	//Load all PremiumCurrencyPackDefinition from the data spreadsheet and cache the ones marked available on iOS.
	public static List<PremiumCurrencyPackDefinition> Definitions = new List<PremiumCurrencyPackDefinition>();
	/// <summary>
	/// Keyed by UnityID; when rows repeat an ID, the first accepted row wins.
	/// </summary>
	public static UberDictionary<string, PremiumCurrencyPackDefinition> DefinitionMap = new UberDictionary<string, PremiumCurrencyPackDefinition>("DefinitionMap", "PremiumCurrencyPackDefinition");
	const string k_DataResourceFileName = "_Data_Catalog - Dragon Gems";
	const string k_TabName = "Catalog - Dragon Gems";

	/// <summary>
	/// Adds one in-game item from a pair of columns. It skips the slot when the ID cell is empty,
	/// and a blank count cell means a count of 1: an ID with a blank count gives one item.
	/// </summary>
	private void TryLoadBundleItem(ExcelRow row, string headerItemID, string headerItemCount) {
		if (!row[headerItemID].HasValue) {
			return;
		}

		string itemID = (string) row[headerItemID];
		int itemCount = 1;
		if (row[headerItemCount].HasValue) {
			itemCount = (int) row[headerItemCount];
		}

		this.BundleItems.Add(new BundleItem(itemID, BundleItemType.IN_GAME_ITEM, itemCount));
	}

	/// <summary>
	/// An empty localized price string is swapped for a fixed fallback, while the title is copied
	/// as is even when empty.
	/// </summary>
	public void SetLocalizedNameAndCost(Product item) {
		LocalizedCost = item.metadata.localizedPriceString == string.Empty ? "333333" : item.metadata.localizedPriceString;
		LocalizedProductName = item.metadata.localizedTitle;
	}

	public static void LoadDefinitions() {
		var db = new ExcelTextDatabase(k_DataResourceFileName, k_TabName);
		// Rows without an AppleID are skipped, yet the resulting map is keyed by UnityID, not by
		// AppleID.
		foreach(var row in db.Rows) { if(!row["AppleID"].HasValue) { continue; } // Key the definitions by Apple's Product ID
			var premiumCurrencyPackDefinition = new PremiumCurrencyPackDefinition(row);
			// Neither collection is cleared, so calling LoadDefinitions again adds only IDs not
			// yet present and keeps the list and map in step.
			if(GGIAPStoreHelper.IsValidTag(premiumCurrencyPackDefinition.Tags) && !DefinitionMap.ContainsKey(premiumCurrencyPackDefinition.UnityID)) {
				Definitions.Add(premiumCurrencyPackDefinition);
				DefinitionMap.Add(premiumCurrencyPackDefinition.UnityID,premiumCurrencyPackDefinition);
			}
		}
	}

	//I'm not convinced this is needed. There was an idea that we needed to gather product info from the store to display the correct pricing info in the dialog.
	public static void UpdateWithRemoteStoreData() {
		var remoteStoreProducts = Billing.RemoteStoreProducts;
		// Reports an error and changes nothing when the store has no product list or it is empty.
		if (remoteStoreProducts == null || remoteStoreProducts.all == null || remoteStoreProducts.all.Length == 0) {
			GuiManager.ErrorMessage("Could not update PremiumCurrencyPackDefinitions with remote store data. Data was null or empty.");
			return;
		}

		foreach (var currProduct in remoteStoreProducts.all) {
			var unityID = currProduct.definition.id;
			
			// Products with no definition are reported and skipped; definitions with no matching
			// product keep their previous localized values.
			if (!DefinitionMap.ContainsKey(unityID)) {
				GuiManager.ErrorMessage("Premium Currency Pack Definition not found for: " + unityID);
				continue;
			}

			var defn = DefinitionMap[unityID];
			defn.SetLocalizedNameAndCost(currProduct);
		}
	}

	public static PremiumCurrencyPackDefinition GetPremiumLandDefinition() {
		// These fixed-ID getters index the map directly and rely on LoadDefinitions having loaded
		// that ID.
		return DefinitionMap["premium_land"];
	}

	public static PremiumCurrencyPackDefinition GetPremiumLand2Definition() {
		var premiumLand2State = MergeDragonsAppConfig.PREMIUM_LAND_2_STATE;
		// A state of 1 picks variant a; any other value, including 0, picks variant b.
		if(premiumLand2State == 1) return DefinitionMap["premium_land_2a"];
		return DefinitionMap["premium_land_2b"];
	}
	
	public static PremiumCurrencyPackDefinition GetStarterPackDefinition() {
		return DefinitionMap["starter_pack"];
	}

	public static PremiumCurrencyPackDefinition GetTimedEventOffer() {
		return DefinitionMap["event_offer"];
	}

	public static PremiumCurrencyPackDefinition GetBundlePackDefinition(string i_bundlePremiumPackID) {
		// A null or empty ID returns null without touching the map.
		return string.IsNullOrEmpty(i_bundlePremiumPackID) ? null : DefinitionMap[i_bundlePremiumPackID];
	}

	public static PremiumCurrencyPackDefinition GetTimedBundleChestDefinition(string id) {
		return DefinitionMap[id];
	}

	#endregion
} 
