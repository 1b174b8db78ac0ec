/*
 * Confirm dialog for a daily-gem subscription pack. ShowForSubscription fills the body from the
 * pack definition and shows the dialog. Okay starts an Android payment call on the current
 * activity and closes. Cancel reports analytics and closes. Start must run InitJCJO before Okay
 * can reach CallPay, because jo is only set there.
 */
using UnityEngine;
using System;

public class Component_NGUI_ModalDailyPassConfirm : MonoBehaviour
{
    public UILabel BodyText;
	public Component_NGUI_UITransition m_transitioner;
	public Component_NGUI_DrawnObjectIcon m_giantGemIcon;
    
	private PremiumCurrencyPackDefinition m_premiumPackDef;
    
    AndroidJavaClass jc;
    AndroidJavaObject jo;
    
    // Use this for initialization
	void Start () 
	{
		// Set up the asset for the gem
    	if(!m_giantGemIcon.HasDrawnObject)
        	DrawnObject.CreateIcon_ForNGUI(PrefabDB.GetPrefab("Premium_1_Root"), m_giantGemIcon, false);
        	
        // Init the java code
        InitJCJO();
    }
    
    public void Event_OkayClicked()
    {
        // Start the pay process
        CallPay();
        
        // Close the modal
    	m_transitioner.Hide();
	}
	
	void InitJCJO()
	{
    	jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    	jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	void CallPay()
	{
    	// Invokes the Java method "pay" on the activity with fixed arguments; nothing here depends
    	// on the pack passed to ShowForSubscription.
    	jo.Call("pay", 3, 30f, "VIP特权");
	}
	
    
    public void Event_CancelClicked()
    {
    	BrataRen.MergeDragons.GGAnalyticsHelper.SendUIEvent("DailyPassConfirm", "Cancel");
    	BrataRen.MergeDragons.GGAnalyticsHelper.SendStoreFunnelIAPEvent("iap", "cancel", m_premiumPackDef, Game.GameState == GameStateID.WorldMap ? "map" : "in_game");
    	m_transitioner.Hide();
    }
    
    public void ShowForSubscription(PremiumCurrencyPackDefinition def)
    {
    	SetInfo(def);
    	m_transitioner.Show();
    }
    
    void SetInfo(PremiumCurrencyPackDefinition def)
    {
        // Kept for the cancel funnel event. In the body text, {0} becomes the gem count and {1}
        // the subscription days.
        m_premiumPackDef = def;
        
        string bodyText = I2.Loc.ScriptLocalization.Script.Dialog_DailyGems_Confirm_Body;
    	bodyText = bodyText.Replace("{0}", def.NumberOfGems.ToString());
    	bodyText = bodyText.Replace("{1}", def.SubscriptionDays.ToString());
    	BodyText.text = bodyText;
    }
}
