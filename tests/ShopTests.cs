/*
 * Tests the premium shop end to end: catalog loading, lookups, merging store prices, shop rows,
 * the daily-pass confirm and collect modals, and the timed alarm-clock offer. xUnit creates a new
 * instance for each test, so the constructor resets the static config, singletons and catalog
 * every time. Build assembles a component with its UI fields already wired. On and Text turn
 * active flags and label texts into one string, so a single assert can check a whole view. Errors,
 * Logs, Frames and AndroidJavaObject.Calls record or drive the side effects that the tests assert
 * on.
 */
using System.Linq;
using BrataRen.MergeDragons;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using P = PremiumCurrencyPackDefinition;
using Item = Component_NGUI_PremiumMenuScrollItem;

public class ShopTests : GameTest
{
	/// <summary>
	/// Shared offer clock. One test sets discount to 0, and that change only lives in its own test
	/// instance.
	/// </summary>
	GGAlarmClock m_ck = new GGAlarmClock { id = "a1", timeout = 180f, attachedDrawnObjectGuid = "g1", discount = 20, iapId = "timedbundlechest_2", sleepReduction = 3 };

	public ShopTests()
	{
		DailyPass.Instance = null;
		Billing.RemoteStoreProducts = null;
		MergeDragonsAppConfig.PREMIUM_SHOP_2_STATE = MergeDragonsAppConfig.PREMIUM_LAND_2_STATE = 1;
		Component_NGUI_PremiumCurrencyMenu.InPay = false;
		// The owned clock's 5 plus m_ck's sleepReduction of 3 matches the "8%" that the
		// timed-bonus texts expect.
		GGAlarmClockManager.OwnedAlarmClocks = new[] { new GGAlarmClock { sleepReduction = 5 } }.ToList();
		// Both collections are emptied first, so each test loads the catalog from scratch.
		P.Definitions.Clear();
		P.DefinitionMap.Clear();
		P.LoadDefinitions();
		MatchObjectDefinition.LoadDefinitions();
	}

	static P Def(string id) => P.DefinitionMap[id];
	static string Text(params UILabel[] l) => string.Join("|", l.Select(x => x.text));
	/// <summary>
	/// Each argument becomes "1" or "0" from its own activeSelf, taken from a Component's
	/// gameObject or a GameObject. For example, an active object followed by an inactive one gives
	/// "10". The parent's state is ignored.
	/// </summary>
	static string On(params object[] o) => string.Concat(o.Select(x => ((x as Component)?.gameObject ?? (GameObject)x).activeSelf ? 1 : 0));

	/// <summary>
	/// The object starts inactive, so Unity runs none of the component's Awake or OnEnable until
	/// the caller activates it. Every public field typed as a UnityEngine.Object gets a value.
	/// Component_NGUI_UITransition fields get the root itself, and other fields get a child named
	/// after the field. GameObject fields receive that object, and every other type receives a new
	/// component added to it.
	/// </summary>
	static T Build<T>() where T : MonoBehaviour
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType.IsSubclassOf(typeof(Object))))
		{
			GameObject o = f.FieldType == typeof(Component_NGUI_UITransition) ? go : Scene.Child(go, f.Name, true);
			f.SetValue(c, f.FieldType == typeof(GameObject) ? o : o.AddComponent(f.FieldType));
		}
		return c;
	}

	[Fact]
	public void CatalogLoadsSoldPacks()
	{
		// Neither of these ids may appear in the loaded catalog.
		Assert.False(P.DefinitionMap.ContainsKey("test_pack") || P.DefinitionMap.ContainsKey("amazon_medium"));
		Assert.Equal(100, Def("tiny").NumberOfGems);
		P s = P.GetStarterPackDefinition();
		Assert.True(s.LimitToOne && s.IsStarterPack && !s.IsCurrencyPack && Def("dailypass1").SubscriptionDays == 30);
		Assert.Equal("Dragon_Egg_1 3,Dragon_Egg_2 1", string.Join(",", s.BundleItems.Select(b => b.BundleItemID + " " + b.Amount)));
	}

	[Fact]
	public void LookupsPricesAndFlags()
	{
		Assert.True(P.GetPremiumLand2Definition() == Def("premium_land_2a") && Def("premium_land_2b").IsPremiumLand2);
		// With state 1 the lookup returns the 2a pack, and with state 0 it returns 2b.
		MergeDragonsAppConfig.PREMIUM_LAND_2_STATE = 0;
		Assert.Same(Def("premium_land_2b"), P.GetPremiumLand2Definition());
		Assert.True(P.GetPremiumLandDefinition().IsPremiumLand && P.GetTimedEventOffer().IsEventOffer && P.GetTimedBundleChestDefinition("timedbundlechest_9").IsTimedBundle);
		Assert.Null(P.GetBundlePackDefinition(""));
		// The unknown id "x" gives the price "???", and the description for "tiny" is a single
		// ideographic space.
		Assert.Equal("68元 ??? 额外+194% \u3000", P.GetPrice("large") + " " + P.GetPrice("x") + " " + P.GetDescription("large") + " " + P.GetDescription("tiny"));
	}

	/// <summary>
	/// The metadata carries the price and a title made of the id plus "!".
	/// </summary>
	static Product Sold(string id, string price) => new Product(new ProductDefinition(id), new ProductMetadata(price, id + "!"));
	static string Cost(string id) => Def(id).LocalizedCost + " " + Def(id).LocalizedProductName;

	[Fact]
	public void StorePricesReplaceCatalog()
	{
		// "gone" is not in the catalog, so it logs one error. "large" has an empty price, so it
		// keeps its catalog cost 333333 but still takes the store title.
		Billing.RemoteStoreProducts = new ProductCollection(new[] { Sold("medium", "$5"), Sold("gone", "$1"), Sold("large", "") });
		P.UpdateWithRemoteStoreData();
		Assert.Equal("$5 medium! 333333 large!", Cost("medium") + " " + Cost("large"));
		Assert.EndsWith("for: gone", Assert.Single(Errors));
	}

	[Fact]
	public void NoStoreKeepsCatalogPrices()
	{
		// RemoteStoreProducts is null from the constructor, so the update only logs an error.
		P.UpdateWithRemoteStoreData();
		Assert.StartsWith("Could not update", Assert.Single(Errors));
		Assert.Equal("111111", Def("medium").LocalizedCost);
	}

	/// <summary>
	/// Three slots, each with a "?" label and an active Icon child, are wired in before activation
	/// and SetInfo.
	/// </summary>
	static Item Row(string id)
	{
		var r = Build<Item>();
		var slots = new[] { 1, 2, 3 }.Select(i => Scene.Child(r.gameObject, "Slot", false)).ToList();
		r.names = slots.Select(s => Scene.Label(s, "?")).ToList();
		r.drawnObjectIcons = slots.Select(s => Scene.Child(s, "Icon", true).AddComponent<Component_NGUI_DrawnObjectIcon>()).ToList();
		r.gameObject.SetActive(true);
		r.SetInfo(Def(id));
		return r;
	}

	/// <summary>
	/// Reports whether each icon's parent slot is active.
	/// </summary>
	static string Slots(Item r) => On(r.drawnObjectIcons.Select(i => i.transform.parent).ToArray());

	[Fact]
	public void ShopRowShowsPackAndPays()
	{
		var r = Row("verylarge");
		Frames(1);
		Assert.Equal("128元|额外+337%|+5,600|Best value", Text(r.m_cost, r.m_productName, r.m_premiumCurrencyAmount, r.m_sizzleLabel));
		Assert.Equal("000", On(r.m_premiumCurrencyAmount_small, r.m_soldOut, r.m_starEmblem));
		r.Event_Pressed();
		Assert.Equal(new[] { "pay(12, 128, 5600宝石)" }, AndroidJavaObject.Calls);
		Assert.True(Component_NGUI_PremiumCurrencyMenu.InPay);
	}

	[Fact]
	public void SubscriptionSoldOutWhilePassRuns()
	{
		var r = Row("dailypass1");
		Assert.Equal("30 Days x 50 0011", r.m_premiumCurrencyAmount_small.text + " " + On(r.m_premiumCurrencyAmount, r.m_soldOut, r.m_starEmblem, r.m_sizzleLabelObj));
		Assert.Equal(new Color(0.453f, 0.453f, 1f), r.m_button.defaultColor);
		// A non-null pass instance counts as a running subscription after the menu reopens.
		DailyPass.Instance = new DailyPass();
		r.UpdateAfterMenuReopened();
		Assert.Equal("100", On(r.m_soldOut, r.m_sizzleLabelObj) + (r.m_button.isEnabled ? 1 : 0));
	}

	[Fact]
	public void LimitedPackSoldOnceAndBundleItems()
	{
		var r = Row("starter_pack");
		Assert.Equal(" x3,,", string.Join(",", r.names.Select(n => n.text)));
		// The two bundle items fill the first two of the three slots, which gives "110".
		Assert.Equal("100110", On(r.m_bonusObjectLabel, r.m_emptyBundleDecor, r.m_soldOut) + Slots(r));
		// The purchase is recorded under the key prefix plus "save_" and the pack id.
		PlayerPrefs.SetInt(ShopSaveManager.k_hardCoinPurchasedKey + "save_starter_pack", 1);
		r.UpdateAfterMenuReopened();
		Assert.True(r.m_soldOut.activeSelf && !r.m_button.isEnabled);
		// When shop state is 0, the row hides the bundle slots and shows the empty decor instead.
		MergeDragonsAppConfig.PREMIUM_SHOP_2_STATE = 0;
		r = Row("starter_pack");
		Assert.Equal("01000", On(r.m_bonusObjectLabel, r.m_emptyBundleDecor) + Slots(r));
	}

	Component_NGUI_ModalDailyPassConfirm Confirm()
	{
		var c = Build<Component_NGUI_ModalDailyPassConfirm>();
		c.ShowForSubscription(Def("dailypass1"));
		Frames(1);
		return c;
	}

	[Fact]
	public void DailyPassConfirmOkayPays()
	{
		var c = Confirm();
		Assert.Equal("Get 50 gems every day for 30 days!", c.BodyText.text);
		c.Event_OkayClicked();
		Assert.Equal(new[] { "pay(3, 30, VIP特权)" }, AndroidJavaObject.Calls);
		Assert.False(c.gameObject.activeSelf);
	}

	[Fact]
	public void DailyPassCancelTellsWhere()
	{
		Confirm().Event_CancelClicked();
		// The first cancel logs the "map" location, and the cancel after entering a level logs
		// "in_game".
		Game.GameState = GameStateID.InLevel;
		var c = Confirm();
		c.Event_CancelClicked();
		string e = "Analytics: ui DailyPassConfirm Cancel,Analytics: store_funnel iap cancel dailypass1 ";
		Assert.Equal(e + "map," + e + "in_game", string.Join(",", Logs.Where(l => l.StartsWith("Analytics"))));
		Assert.False(c.gameObject.activeSelf);
	}

	static Component_NGUI_ModalCollectDailyGems Collect(int left)
	{
		var c = Build<Component_NGUI_ModalCollectDailyGems>();
		// The label starts as a "+{0}" format.
		c.Label_PlusGems.text = "+{0}";
		DailyPass.Instance = new DailyPass { DaysCollected = 3, DaysMissed = 1, DaysLeftToCollect = left, GemsPerDay = 50 };
		c.Show();
		Frames(1);
		return c;
	}

	[Fact]
	public void CollectGemsShowsDays()
	{
		var c = Collect(26);
		Assert.Equal("Days collected: 3\nDays missed: 1\nDays left: 26|+50", Text(c.BodyText, c.Label_PlusGems));
		Assert.Equal("110", On(c.gameObject, c.Label_ComeBackTomorrow, c.Label_CollectionComplete));
		c.Event_OkayClicked();
		Assert.False(c.gameObject.activeSelf);
	}

	[Fact]
	public void CollectGemsLastDayAndNoPass()
	{
		var c = Collect(1);
		// The new instance has DaysLeftToCollect at 0, so the completion label shows instead of
		// come-back-tomorrow.
		DailyPass.Instance = new DailyPass { GemsPerDay = 60 };
		c.Show();
		Assert.Equal("+60 01", c.Label_PlusGems.text + " " + On(c.Label_ComeBackTomorrow, c.Label_CollectionComplete));
		DailyPass.Instance = null;
		c.Show();
		Assert.Contains("Instance is null", Assert.Single(Errors));
	}

	[Fact]
	public void TimedBonusOffersAndPays()
	{
		var m = Build<Modal_TimedBonus>();
		m.Show(m_ck, 90f);
		// Half a second passes: 90 - 0.5 = 89.5 left, shown as "1m 30s". The meter shows 89.5 over
		// the clock's 180 timeout.
		Frames(1, 0.5f);
		Assert.Equal("Alarm Clock|Dragons sleep 8% shorter!|Level 1|Buy now|111111|-20%|1m 30s", Text(m.m_label_header, m.m_label_body,
			m.m_label_objectLevel, m.m_label_buttonHeader, m.m_label_cost, m.m_discountAmount, m.m_label_timer_time));
		Assert.Equal(89.5f / 180f, m.m_progressMeter.value, 4);
		Assert.True(m.m_discountBadge.activeSelf);
		m.Event_PurchaseButtonPressed();
		Assert.False(m.gameObject.activeSelf);
		Assert.Equal(new[] { "pay(21, 10, 超值宝箱2)" }, AndroidJavaObject.Calls);
		Assert.Contains("Analytics: alarm_funnel buyClick a1 g1", Logs);
		// A successful purchase opens a generic modal window with the success text.
		Modal_TimedBonus.Event_PurchaseSuccess(m_ck);
		var w = Object.FindObjectOfType<GuiManager.ModalWindow>();
		Assert.Equal("Success!|Your dragons now sleep 8% shorter.|Awesome!", Text(w.m_title, w.m_body, Assert.Single(w.m_buttonLabels)));
	}

	[Fact]
	public void TimedBonusNoClockTimeoutAndClose()
	{
		var m = Build<Modal_TimedBonus>();
		m.Show(null, 10f);
		Assert.False(m.gameObject.activeSelf);
		m_ck.discount = 0;
		m.Show(m_ck, 1f);
		// Two 0.4 s frames leave 0.2 s, shown as "1s", and the zero discount hides the badge. The
		// third frame runs the timer out and the modal closes.
		Frames(2, 0.4f);
		Assert.Equal("1s|0", m.m_label_timer_time.text + "|" + On(m.m_discountBadge));
		Frames(1, 0.4f);
		Assert.False(m.gameObject.activeSelf);
		m.Show(m_ck, 60f);
		m.Event_CloseButtonPressed();
		Assert.False(m.gameObject.activeSelf);
		Assert.Contains("Analytics: alarm_funnel close a1 g1", Logs);
	}
}
