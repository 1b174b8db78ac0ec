using UnityEngine;
using I2.Loc;
using System.Collections.Generic;

/// <summary>
/// HUD Button - Discovery Buttons
/// </summary>
public class HUD_Button_Discovery : MonoBehaviour 
{
	#region Oh, right. This is the singleton stuff.
    /// <summary>
    /// Queue used for passing items that need discovery
    /// </summary>
    static List<MatchObjectDefinition> DiscoveryList
    {
    	// Shares the menu's static queue, so both classes see the same discoveries.
    	get { return Menu_ItemsDiscovered.NewDiscoveryList; }
    }
    
    /// <summary>
    /// Singleton-style access to the discovery hud button
    /// </summary>
    public static HUD_Button_Discovery Instance
    {
    	// Null outside a level or home, so callers must check before use.
    	get
    	{
        	if(Game.Instance.CurrentLevel == null)
            	return null;
        	if(!Game.InLevelOrHome)
            	return null;
        
        	return Singleton<InLevel_UIEventHandler>.Instance.DiscoveryHudButton;
		}
    }
    /// <summary>
    /// Singleton-style access to the discovery button gameObject 
    /// </summary>
    /// <value>The discovery button object. Returns null if Game.Instance.CurrentLevel is null.</value>
    public static GameObject DiscoveryButtonObj
    {
    	get
    	{
        	if(Instance == null)
            	return null;
            
        	return Instance.gameObject;
    	}
	}
	#endregion

    public bool IsShowing
    {
    	// Uses activeSelf, so a disabled parent does not change the result.
    	get { return this.gameObject.activeSelf; }
	}
    /// <summary>
    /// Pressed this instance of the Discovery Button
    /// </summary>
    public void Pressed()
    {
    	// An empty queue means the button was visible by mistake; it reports the error and hides
    	// itself.
    	if(DiscoveryList.Count == 0)
    	{
        	GuiManager.ErrorMessage("The Discovery button was showing, but the Discovery Queue is empty! Inconcievable!");
        	gameObject.SetActive(false);
        	return;
    	}
        
		// Only the oldest queued discovery opens; this does not remove it from the queue.
		Singleton<InLevel_UIEventHandler>.Instance.DiscoveryMenu.ShowFor(DiscoveryList[0], DiscoveryMenuTypeID.Discovery);
	}
    /// <summary>
    /// Checks whether the HUD Button for Discoveries should show based on what's going on in the game.
    /// </summary>
    public bool WantsToShow()
    {
    	if(Game.Instance.CurrentLevel == null || !Game.InLevelOrHome)
    		return false;
    	if(Game.Instance.CurrentLevel.State != LevelStateID.Playing)
    		return false;
    	
    	// Shows only while a playing level has discoveries still queued.
    	return(Menu_ItemsDiscovered.NewDiscoveryList.Count > 0);
	}
}
