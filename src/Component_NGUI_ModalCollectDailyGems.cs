using UnityEngine;
using System;
using I2.Loc;

/// <summary>
/// Window shown when daily subscription gems are collected, listing collected, missed and remaining
/// days.
/// </summary>
public class Component_NGUI_ModalCollectDailyGems : MonoBehaviour
{
	public UILabel BodyText;
	public UILabel Label_PlusGems;
	public GameObject Label_ComeBackTomorrow;
	public GameObject Label_CollectionComplete;
	public Component_NGUI_UITransition m_transitioner;
	public Component_NGUI_DrawnObjectIcon m_giantGemIcon;
    public UIWidget m_burstParticlesInFrontOfThis; // A UI widget, which will have particles drawn in front of it
	
	// Use this for initialization
	void Start () 
	{
    	if(!m_giantGemIcon.HasDrawnObject)
        	DrawnObject.CreateIcon_ForNGUI(PrefabDB.GetPrefab("Premium_1_Root"), m_giantGemIcon, false);
	}
	
	public void Event_OkayClicked()
    {
    	BrataRen.MergeDragons.GGAnalyticsHelper.SendUIEvent("CollectDaily", "Okay");
    	
    	m_transitioner.Hide();
	}
    
    /// <summary>
    /// Show(): This window and its contents, if it isn't already showing
    /// </summary>
    public void Show()
    {
    	// Labels are filled before the transition and particle burst start.
    	SetInfo();
    	m_transitioner.Show();
    	Globals.CreateParticlesOverUI("ParticleRoot_GemPurchase", m_burstParticlesInFrontOfThis, m_burstParticlesInFrontOfThis.gameObject);
    }
    
    /// <summary>
    /// Static so the label's template, with "{0}" still in it, outlives window instances and is
    /// read only once.
    /// </summary>
    static string s_cachedPlusGemsText = string.Empty;
    
    /// <summary>
    /// SetInfo():  Sets the Info that will show on our labels from here
    /// </summary>
    void SetInfo()
    {
    	DailyPass dp = DailyPass.Instance;
    	// With no DailyPass the labels keep their previous text, but Show still opens the window.
    	if(dp == null)
    	{
        	GuiManager.ErrorMessage("Trying to set info for a Daily Dragon Gems collect window, but DailyPass.Instance is null.");
        	return;
    	}
    	
    	string body = I2.Loc.ScriptLocalization.Script.Dialog_CollectDailyGems_Body;
    	
    	// The label text is captured before the first overwrite; without this the second Show
    	// would find no "{0}" left to replace.
    	if(s_cachedPlusGemsText == string.Empty)
    		s_cachedPlusGemsText = Label_PlusGems.text;
    	
    	body = body.Replace("{0}", dp.DaysCollected.ToString());
    	body = body.Replace("{1}", dp.DaysMissed.ToString());
    	body = body.Replace("{2}", dp.DaysLeftToCollect.ToString());
    	
    	BodyText.text = body;
    	
    	string descriptor = s_cachedPlusGemsText;
    	// E.g. template "+{0}" with GemsPerDay 10 gives "+10".
    	descriptor = descriptor.Replace("{0}", dp.GemsPerDay.ToString());
    	
    	Label_PlusGems.text = descriptor;
    	
    	
    	// Exactly one of the two labels shows: complete at zero or fewer days left, otherwise come
    	// back tomorrow.
    	Label_CollectionComplete.SetActive(dp.DaysLeftToCollect <= 0);
    	Label_ComeBackTomorrow.SetActive(dp.DaysLeftToCollect > 0);
    }
}
