/*
 * One entry in the premium currency shop. SetInfo fills the labels, icons and bundle slots from a
 * pack definition, and pressing the entry sends a native Android pay request. The stored
 * definition is needed by Event_Pressed and by the sold-out checks, so SetInfo must run before
 * either of them. Start looks up the current Android activity. Pay maps the pack's product id to a
 * fixed id, price and name for that activity's pay method.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;
using BrataRen.MergeDragons;

public class Component_NGUI_PremiumMenuScrollItem : MonoBehaviour
{

	//----- CACHED REFERENCES

	public UIButton					m_button									;
	public Component_NGUI_DrawnObjectIcon 	m_mainIcon									;
	public UILabel					m_premiumCurrencyAmount						;
	public UILabel					m_premiumCurrencyAmount_small				;
	public UILabel					m_productName								;
	public UILabel					m_cost										;
	/// <summary>
	/// Set by SetInfo and null until then.
	/// </summary>
	private PremiumCurrencyPackDefinition 	m_packDefinition							;
	public List<UILabel>			names										;
	public List<Component_NGUI_DrawnObjectIcon> drawnObjectIcons				;
	public GameObject 				m_sizzleLabelObj							;
	public UILabel					m_sizzleLabel								;
	public GameObject               m_starEmblem                                ;
	public GameObject				m_soldOut									;
	public GameObject               m_bonusObjectLabel                          ;
	public GameObject               m_emptyBundleDecor                          ;

	private static Color			k_colorNormal		= new Color(0.88f, 1.00f, 0.93f)	;
	private static Color            k_colorDarkPurple   = new Color(0.453f, 0.453f, 1.00f)    ;

	//------------------------------------------------------

	public void						Event_Pressed()								{
        // A product id that Pay does not recognise sends no request, but the menu's pay flag is
        // set anyway.
        Pay(m_packDefinition.UnityID);
        Component_NGUI_PremiumCurrencyMenu.SetInPayTrue();
    }

    public void SetInfo(PremiumCurrencyPackDefinition def)
	{
		// Defaults for the bundle layout; the PREMIUM_SHOP_2_STATE check below may swap them.
		m_emptyBundleDecor.SetActive(false);
		m_bonusObjectLabel.SetActive(true);

		m_packDefinition	= def															;
        m_cost.text = PremiumCurrencyPackDefinition.GetPrice(def.UnityID);
        m_productName.text = PremiumCurrencyPackDefinition.GetDescription(def.UnityID);

		// The n0 format adds group separators and no decimals, so 7200 shows as 7,200 under an
		// English culture.
		string amountStr = string.Format("{0:n0}", def.NumberOfGems);

        // Subscriptions show days times gems in the small label, for example 30 Days x 100. Other
        // packs show "+amount" in the large label.
        m_premiumCurrencyAmount_small.gameObject.SetActive(def.IsSubscription);
        m_premiumCurrencyAmount.gameObject.SetActive(!def.IsSubscription);

        if (def.IsSubscription)
        {
			m_premiumCurrencyAmount_small.text	= def.SubscriptionDays + " " + ScriptLocalization.Script.Days + " x " + amountStr;

        }
        else
        {
            m_premiumCurrencyAmount.text = "+" + amountStr;
        }

		SetSoldOutAndSpecialStateIfApplicable()	;

		// The main icon is created only once, so a second SetInfo call keeps the first icon.
		if(!m_mainIcon.HasDrawnObject)
			DrawnObject.CreateIcon_ForNGUI(def.IconPrefab, m_mainIcon, true);

        if (MergeDragonsAppConfig.PREMIUM_SHOP_2_STATE == 0)
        {
            m_emptyBundleDecor.SetActive(true);
            m_bonusObjectLabel.SetActive(false);
        }
        else if (MergeDragonsAppConfig.PREMIUM_SHOP_2_STATE == 1)
        {
            int i = 0;
            // Bundle items with unknown ids are skipped without taking a slot. Each item that is
            // shown fills the next entry of names and drawnObjectIcons, so both lists need an
            // entry for every item shown.
            foreach (var v in def.BundleItems)
            {
                var id = v.BundleItemID;
                if (!MatchObjectDefinition.Definitions.ContainsKey(id)) continue;
                if (v.Amount > 1)
                    names[i].text = " x" + v.Amount;
                else
                    names[i].text = "";
                DrawnObject.CreateIcon_ForNGUI(PrefabDB.GetPrefab(MatchObjectDefinition.Definitions[id].PrefabName),
                    drawnObjectIcons[i], false, true, RenderQueueModifierID.FRONT);
                drawnObjectIcons[i].gameObject.transform.parent.gameObject.SetActive(true);
                i++;
            }
            // Blanks the leftover text labels up to index 2, which requires names to hold at least
            // three entries; leftover icons are not hidden here.
            for (; i < 3; i++)
            {
                names[i].text = "";
            }
        }
    }

    private void Pay(string productId)
    {
        // Each known id maps to a fixed numeric id, price and display name. The comparisons are
        // exact and case-sensitive.
        if (productId.Equals("dailypass1"))
        {
            CallPay(3, 30f, "VIP特权");
            return;
        }

        if (productId.Equals("medium"))
        {
            CallPay(4, 30f, "600宝石");// 600颗
            return;
        }
        if (productId.Equals("medium2x"))
        {
            CallPay(5, 30f, "960宝石");// 960颗
            return;
        }
        if (productId.Equals("tiny"))
        {
            CallPay(6, 10f, "100宝石");// 100颗
            return;
        }
        if (productId.Equals("tiny2x"))
        {
            CallPay(7, 10f, "160宝石");// 160颗
            return;
        }
        if (productId.Equals("small"))
        {
            CallPay(8, 20f, "250宝石");// 250颗
            return;
        }
        if (productId.Equals("small2x"))
        {
            CallPay(9, 20f, "400宝石");// 400颗
            return;
        }
        if (productId.Equals("large"))
        {
            CallPay(10, 68f, "2000宝石");// 2000颗
            return;
        }
        if (productId.Equals("large2x"))
        {
            CallPay(11, 68f, "3200宝石");// 3200颗
            return;
        }
        if (productId.Equals("verylarge"))
        {
            CallPay(12, 128f, "5600宝石");// 5600颗
            return;
        }
        if (productId.Equals("verylarge2x"))
        {
            CallPay(13, 128f, "7200宝石");// 7200颗
            return;
        }
    }

    private void CallPay(int id, float price, string productName)
    {
        // Uses the activity object fetched in Start and passes the id, the price and the name, in
        // that order.
        jo.Call("pay", new object[] { id, price, productName });
    }

    AndroidJavaClass jc;
    AndroidJavaObject jo;
    void Start()
    {
        // Gets the static currentActivity from UnityPlayer, which is the object that receives the
        // pay call.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }		
	
	public void UpdateAfterMenuReopened()
	{
		SetSoldOutAndSpecialStateIfApplicable()	;
	}
	
	private void SetSoldOutAndSpecialStateIfApplicable()
	{
		// A pack is sold out when it is limited to one and already bought, or when it is a
		// subscription while a DailyPass instance exists. specialPack repeats the subscription
		// test, so it adds no separate case.
		bool purchased							= ShopSaveManager.HardCoinEverPurchased(m_packDefinition)	;
		bool acquiredLimitedPack				= m_packDefinition.LimitToOne && purchased					;
		bool acquiredSubcription				= m_packDefinition.IsSubscription && DailyPass.Instance != null ;
		bool soldOut							= acquiredSubcription || acquiredLimitedPack				;
		bool specialPack						= m_packDefinition.IsSubscription && DailyPass.Instance != null;	
		
		// Sizzle text appears only for packs still on sale that have a non-empty key.
		if(!soldOut && m_packDefinition.SizzleTextLocKey != string.Empty)
		{
			m_sizzleLabel.text					= I2.Loc.ScriptLocalization.Get(m_packDefinition.SizzleTextLocKey);
			m_sizzleLabelObj.SetActive(true);
		}
		else
			m_sizzleLabelObj.SetActive(false);
			
            

        m_starEmblem.SetActive(m_packDefinition.LimitToOne || m_packDefinition.IsSubscription);
		// Only the purple tint is ever assigned here; nothing in this class sets the normal colour
		// back.
		if(m_packDefinition.LimitToOne || m_packDefinition.IsSubscription)
			m_button.defaultColor				= k_colorDarkPurple								;
					
		// Once sold out, the button is disabled; nothing here enables it again if the state
		// clears.
		if(soldOut || specialPack)
		{
			m_soldOut.SetActive(true);
			m_button.isEnabled					= false											;
		}
		else
			m_soldOut.SetActive(false);
	}
}
