/*
 * Timed alarm-clock offer modal. Show stores the clock, copies its timeout and the remaining time,
 * and fills the labels and icons from the clock's IAP pack and a fixed bonus item definition. It
 * then opens with a sound and a funnel event. Update counts the remaining time down each frame and
 * hides the modal when it drops below zero. Purchase hides the modal and maps the pack's store ID
 * to a CallPay call; the static success handler later shows a confirmation with the same
 * sleep-bonus figure.
 */
using System;
using I2.Loc;
using UnityEngine;
using BrataRen.MergeDragons;

public partial class Modal_TimedBonus : MonoBehaviour 
{
    public Component_NGUI_UITransition m_transitioner;
    
    public UILabel m_label_header;
    public UILabel m_label_body;
    public UILabel m_label_objectLevel;
    public UILabel m_label_timer_time;
    public UILabel m_label_buttonHeader;
    public UILabel m_label_cost; 
	public UISlider m_progressMeter;
    
    public Component_NGUI_DrawnObjectIcon m_drawnIcon_Gems;
    public Component_NGUI_DrawnObjectIcon m_drawnIcon_BonusObject;
    
    public GameObject m_discountBadge;
    public UILabel m_discountAmount;
    
	/// <summary>
	/// Set by Show, and read by the offer setup and by both button handlers.
	/// </summary>
	private GGAlarmClock alarmClock;

    enum TimedBonusType
    {
    	ALARM,
    }
    
    enum BonusItemPriceTypeID
    {
        UNSET,
        IAP,
        GEMS,
    }
    
    /// <summary>
    /// Defaults that apply only until Show replaces them with the clock's timeout and the remaining
    /// time.
    /// </summary>
    private float m_totalSecondsStartedWith = 180f;
    private float m_timeLeftSeconds = 180f;
    
    AndroidJavaClass jc;
    AndroidJavaObject jo;
    
    // Use this for initialization
	void Start () 
	{
		// 初始化JAVA
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    	// jo holds the current Android activity, read from UnityPlayer's static currentActivity
    	// field.
    	jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
    
    #region Pay
   	/// <summary>
   	/// Matches the store ID against nine fixed product IDs, each with its own CallPay arguments. An
   	/// ID outside the list falls through, and no payment call is made.
   	/// </summary>
   	void Pay(string productId)
   	{
       	//支付吧
       	if(productId.Equals("timedbundlechest_1"))
       	{
           	this.CallPay(20, 10f, "超值宝箱1");
       	}
       	else if(productId.Equals("timedbundlechest_2"))
       	{
           	this.CallPay(21, 10f, "超值宝箱2");
       	}
       	else if(productId.Equals("timedbundlechest_3"))
       	{
           	this.CallPay(22, 10f, "超值宝箱3");
       	}
       	else if(productId.Equals("timedbundlechest_4"))
       	{
           	this.CallPay(23, 10f, "超值宝箱4");
       	}
       	else if(productId.Equals("timedbundlechest_5"))
       	{
           	this.CallPay(24, 10f, "超值宝箱5");
       	}
       	else if(productId.Equals("timedbundlechest_6"))
       	{
           	this.CallPay(25, 10f, "超值宝箱6");
       	}
       	else if(productId.Equals("timedbundlechest_7"))
       	{
           	this.CallPay(26, 10f, "超值宝箱7");
       	}
       	else if(productId.Equals("timedbundlechest_8"))
       	{
           	this.CallPay(27, 10f, "超值宝箱8");
       	}
       	else if(productId.Equals("timedbundlechest_9"))
       	{
           	this.CallPay(28, 10f, "超值宝箱9");
       	}

   	}
   	#endregion
   	
    #region Event     
    public void Show(GGAlarmClock alarmClock, float timeRemaining)
    {
    	// A null clock returns before any state changes, so the modal stays closed.
    	if (alarmClock == null)
    	{
        	return;
    	}

		this.alarmClock = alarmClock;
    	m_totalSecondsStartedWith = alarmClock.timeout;
    	// timeRemaining can be smaller than the timeout, so the meter can open partly drained.
    	m_timeLeftSeconds = timeRemaining;
    	
        SetUpValuesForOffer();
        
        m_transitioner.Show();
        Singleton<AudioManager>.Instance.Play(Singleton<AudioManager>.Instance.SFX_OpenSpecialMenu);
        
        GGAnalyticsHelper.SendAlarmFunnelEvent("click", alarmClock.id, alarmClock.attachedDrawnObjectGuid);
    }
    
    void SetUpValuesForOffer()
    {
    	BonusItemPriceTypeID priceType = BonusItemPriceTypeID.IAP;
    	string bonusItemDefinitionName = "Alarm_Bonus_0";
    	string iconPrefabName = "Alarm_Bonus_1";
    	
    	string bodyStringName = "Dialogs/TimedBonus_Alarm_Offer_Body";
    	string buttonBodyLabelTerm = "Dialogs/TimedBonus_Alarm_Offer_ButtonLabel";

    	int discount = this.alarmClock.discount;
    	
    	// The clock's iapId picks the pack whose localized cost fills the price label.
    	PremiumCurrencyPackDefinition clockPackDefinition = PremiumCurrencyPackDefinition.DefinitionMap[alarmClock.iapId];

    	string cost = clockPackDefinition.LocalizedCost;
    	
    	TimedBonusType timedBonusType = TimedBonusType.ALARM;
    	
    	// Get the information for the item
    	MatchObjectDefinition def = MatchObjectDefinition.Definitions[bonusItemDefinitionName];

    	m_label_header.text = def.Name;
    	
    	m_label_body.text = TryDoStringSubstitutions(ScriptLocalization.Get(bodyStringName), timedBonusType, alarmClock);
    	
    	m_label_objectLevel.text = def.GetVisibleLevelText();
    	m_label_buttonHeader.text = ScriptLocalization.Get(buttonBodyLabelTerm);
    	m_label_cost.text = cost;
    	
    	// A discount of 25 shows "-25%". The text is set either way, but the badge is only visible
    	// above zero.
    	m_discountAmount.text = "-" + discount + "%";
    	m_discountBadge.SetActive(discount > 0);

        if(priceType == BonusItemPriceTypeID.GEMS)
        	DrawnObject.CreateIcon_ForNGUI(PrefabDB.GetPrefab("Premium_1_Root"), m_drawnIcon_Gems, false);
        	
        DrawnObject.CreateIcon_ForNGUI(PrefabDB.GetPrefab(iconPrefabName), m_drawnIcon_BonusObject, false);
    }
    
    static string TryDoStringSubstitutions(string text, TimedBonusType bonusType, GGAlarmClock alarmClock)
    {
    	if(bonusType == TimedBonusType.ALARM)
    	{
        	// The figure is the global reduction plus this clock's own: for example, 2 + 3 puts
        	// "5" in place of {SLEEPBONUS}. Other bonus types return the text unchanged.
        	int sleepEnergyReduction = GGAlarmClockManager.GetSleepReduction() + alarmClock.sleepReduction;
        	text = text.Replace("{SLEEPBONUS}", sleepEnergyReduction.ToString());
    	}
		
    	return text;
	}
    
    
    public void Hide()
    {
    	m_transitioner.Hide();
	}
    #endregion

    #region Update Events
    void Update()
    {
    	// Subtracts each frame's elapsed time; once the value is below zero the modal hides
    	// instead of updating the labels.
    	m_timeLeftSeconds -= Time.deltaTime;
    	if(m_timeLeftSeconds < 0)
    		Hide();
    	else
    	{
        	m_label_timer_time.text = Timer.GetDisplayString(m_timeLeftSeconds);
			// The meter shows the remaining fraction: 90 s left of a 180 s timeout gives 0.5.
			m_progressMeter.value = m_timeLeftSeconds / m_totalSecondsStartedWith;
        }
    }
    #endregion

    #region Button Events
    public void Event_CloseButtonPressed()
    {
    	Hide();

	    GGAnalyticsHelper.SendAlarmFunnelEvent("close", alarmClock.id, alarmClock.attachedDrawnObjectGuid);
    }
    
    public void Event_PurchaseButtonPressed()
    {
    	Hide();

    	// Hides before analytics and payment, so the modal closes whether or not the store ID
    	// matches a product.
    	GGAnalyticsHelper.SendAlarmFunnelEvent("buyClick", alarmClock.id, alarmClock.attachedDrawnObjectGuid);

		// The pack is looked up again from the clock's iapId, and its UnityID is what Pay matches
		// on.
		Pay(PremiumCurrencyPackDefinition.DefinitionMap[alarmClock.iapId].UnityID);
    }
    #endregion

    #region Confirmation Events
    
	/// <summary>
	/// Static, so it needs no modal instance; only the clock is used, for the funnel event and the
	/// bonus text.
	/// </summary>
	public static void Event_PurchaseSuccess(GGAlarmClock alarmClock)
	{
	    GGAnalyticsHelper.SendAlarmFunnelEvent("success", alarmClock.id, alarmClock.attachedDrawnObjectGuid);
    	string bodyStringName = "Dialogs/TimedBonus_Alarm_Success_Body";
    	string iconPrefabName = "Alarm_Bonus_1";    	
		TimedBonusType timedBonusType = TimedBonusType.ALARM;
		
    	string body = ScriptLocalization.Get(bodyStringName);
    	if(timedBonusType == TimedBonusType.ALARM)
    	{
        	// Shows the global reduction plus the clock's own, as the offer text does.
        	body = body.Replace("{SLEEPBONUS}", (GGAlarmClockManager.GetSleepReduction() + alarmClock.sleepReduction).ToString());
    	}

    	// Shows a one-button success modal with the alarm bonus icon, then plays the premium
    	// purchase sound.
    	GuiManager.ShowModal_1Button(ScriptLocalization.Script.SuccessExclamation, 
     	                             body, 
     	                             ScriptLocalization.Script.Button_Awesome, 
     	                             true, 
     	                             iconPrefabName, 
     	                             true);
    	Singleton<AudioManager>.Instance.Play(Singleton<AudioManager>.Instance.SFX_PremiumPurchased);
	}
    #endregion
}
