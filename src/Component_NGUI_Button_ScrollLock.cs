/*
 * Drives a HUD toggle that shows and stores the scroll-lock setting. Each of the four visual pairs
 * (arrows, lock, border, label) has one object shown and its partner hidden. Activate and
 * Deactivate also write Game.Instance.ScrollLock_SavedState, so the visuals and the saved flag
 * always change together. Init_LevelLoaded restores the saved state when a level loads, and
 * Event_ButtonPressed flips it.
 */
using UnityEngine;

public class Component_NGUI_Button_ScrollLock : MonoBehaviour
{
	public GameObject Obj_LockBright;
	public GameObject Obj_LockDark;
	public GameObject Obj_ArrowsLight;
	public GameObject Obj_ArrowsDark;
	public GameObject Obj_BorderLocked;
	public GameObject Obj_BorderUnlocked;
	public GameObject Obj_LabelLocked;
	public GameObject Obj_LabelUnlocked;
	
	
	internal void Init_LevelLoaded()
	{
    	// The saved flag is reapplied before the area check, so even a button that is about to be
    	// hidden has its visuals and flag in step.
    	SetScrollLockState(Game.Instance.ScrollLock_SavedState);
		
		// Level specific
    	if(Game.InAnEventArea_Type2_ScorePuzzle)
    	{
        	gameObject.SetActive(false);
        	return;
    	}	
	}
	
	public void SetScrollLockState(bool setScrollLockActive)
	{
    	if(setScrollLockActive)
        	ActivateScrollLock();
    	else
        	DeactivateScrollLock();
	}
	
	public void Event_ButtonPressed()
	{
    	BrataRen.MergeDragons.GGAnalyticsHelper.SendUIEvent("HUD", "ScrollLockButton");
    	
    	// Negates the saved flag. The call writes the new value back, so the check below reads the
    	// state that was just set.
    	SetScrollLockState(!Game.Instance.ScrollLock_SavedState);
    	TomeTip.ShowGameTip(GameTipTypeID.Tip_ScreenDragLock);
    	BouncingArrow.Disable(HelpArrowTypeID.ScrollLock);
    
    	if(Game.Instance.ScrollLock_SavedState)
        	Singleton<AudioManager>.Instance.Play(Singleton<AudioManager>.Instance.SFX_OptionToggleOn);
    	else
        	Singleton<AudioManager>.Instance.Play(Singleton<AudioManager>.Instance.SFX_OptionToggleOff);
	}
	
	void ActivateScrollLock()
	{
    	Obj_ArrowsDark.SetActive(true);
    	Obj_ArrowsLight.SetActive(false);
		
    	Obj_LockBright.SetActive(true);
    	Obj_LockDark.SetActive(false);
		
    	Obj_BorderLocked.SetActive(true);
    	Obj_BorderUnlocked.SetActive(false);
		
    	Obj_LabelLocked.SetActive(true);
    	Obj_LabelUnlocked.SetActive(false);
    
    	Game.Instance.ScrollLock_SavedState = true;
    	
    	// Pulses the label that was just shown. The deactivate path does the same for the unlocked
    	// label.
    	Tween.PunchScale(Obj_LabelLocked, "ScrollLock_Active", 0.65f);
	}
	
	void DeactivateScrollLock()
	{
    	Obj_ArrowsDark.SetActive(false);
    	Obj_ArrowsLight.SetActive(true);
		
    	Obj_LockBright.SetActive(false);
    	Obj_LockDark.SetActive(true);
		
    	Obj_BorderLocked.SetActive(false);
    	Obj_BorderUnlocked.SetActive(true);
		
    	Obj_LabelLocked.SetActive(false);
    	Obj_LabelUnlocked.SetActive(true);
    
    	Game.Instance.ScrollLock_SavedState = false;
    	
    	Tween.PunchScale(Obj_LabelUnlocked, "ScrollLock_DeActive", 0.65f);
	}
}
