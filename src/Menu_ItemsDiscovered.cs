/*
 * Discovery chain menu, plus the shared queue of newly discovered items. TryItemDiscovered marks
 * an item discovered, announces it and queues its definition. ShowFor fills a scroll grid with one
 * entry per item in that item's chain and shows the panel. Layout is spread over frames:
 * AddAllItems and ClearAllItems only set flags, then Update repositions the grid on one frame and
 * centers on the target item on a later one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Menu_ItemsDiscovered : MonoBehaviour
{
    public Component_NGUI_UITransition m_transitioner;
    public UILabel m_labelChain;
    
    public UIGrid m_grid;
    public UIScrollView m_scrollView;
    public UIPanel m_scrollViewClippingUIPanel;
    public UICenterOnChild m_centerOnChild;
    
    public GameObject m_headerDiscovery;
    public GameObject m_headerChainInfo;
    
    bool m_needsLayoutRefresh = false;
    MatchObjectDefinition m_itemToFocusOnDuringRefresh = null;
    
    List<ScrollItem_ItemDiscovered> GridChildren = new List<ScrollItem_ItemDiscovered>();
    
    void OnEnable()
    {
    	Game.NumAndroidBackButtonHandlersShowing++;
    }
    
    void OnDisable()
    {
    	// Decrements only while positive, so a disable without a matching enable cannot drive the
    	// shared count negative.
    	if(Game.NumAndroidBackButtonHandlersShowing > 0)
    		Game.NumAndroidBackButtonHandlersShowing --;
    }
    
    #region Update
    void Update()
    {
    	if(m_needsLayoutRefresh)
    	{
    		m_needsLayoutRefresh = false;
    		m_grid.Reposition();
    	}
    	else if(m_itemToFocusOnDuringRefresh != null)
    	{
        	// The else-if delays centering to the frame after Reposition, so the focused child
        	// already has its grid position.
        	FocusScrollViewOnItem(m_itemToFocusOnDuringRefresh);
        	m_itemToFocusOnDuringRefresh = null;
    	}
    	
    	// Back button
    	if(Game.AndroidBackButtonOrESCPressed())
    	{
        	ConsoleCommands.TEST_SimulateAndroidBackButtonPress = false;
        	
        	CloseAndClear();
    	}
	}
    #endregion
    
    #region Discovery Targets
    
    /// <summary>
    /// Discovery item queue - currently just holds one item in the queue, but will be able to handle more if necessary
    /// </summary>
    public static List<MatchObjectDefinition> NewDiscoveryList = new List<MatchObjectDefinition>();
    
    public static void TryItemDiscovered(DrawnObject obj)
    {
    	if(Game.Instance.CurrentLevel == null)
        	return;
    	
    	if(Game.Instance.CurrentLevel.State != LevelStateID.Playing)
        	return;

    	MatchObjectDefinition def = obj.Definition;
    	// Items without a chain have nothing to show in this menu, so they are never queued.
    	if(!def.HasChain)
    		return;
    	
    	// You have to have tried to select it before it's discovered
    	if( def.m_discoveryState == DiscoveryItemStateID.SelectionAttemptedButFailed
    	    || def.m_discoveryState == DiscoveryItemStateID.Undiscovered)
    	{
    		// Only Undiscovered or SelectionAttemptedButFailed advance; any other state returns
    		// early, so an already discovered item is not announced or queued twice.
    		def.m_discoveryState = DiscoveryItemStateID.JustDiscoveredAndUnlockable;
		}
    	else
        	return;
    	
    	// Show the GUI
    	string text = I2.Loc.ScriptLocalization.Script.Info_ObjectDiscovered;
    	// {0} in the localized message becomes the item's name, and the floating text is placed at
    	// the object.
    	text = text.Replace("{0}", obj.Definition.Name);
    	FloatingText.CreateInfoText(text, InfoTextColorID.Green, obj);
    	
    	// Play an audio for it
    	Singleton<AudioManager>.Instance.PlayAtGui(Singleton<AudioManager>.Instance.SFX_JustDiscoveredItem, Singleton<InLevel_UIEventHandler>.Instance.DiscoveryHudButton.gameObject);
    	
    	// Add it to the list
		NewDiscoveryList.Add(def);
    	
    	// Make the button show up
    	Singleton<HUDButtonSpotManager>.Instance.UpdateButtonVisibility();
	}
    #endregion
    
    #region External Interface

    public void ShowFor(MatchObjectDefinition def, DiscoveryMenuTypeID menuType)
    {
    	// Set the header to this name, show the correct one
    	m_headerChainInfo.SetActive(menuType == DiscoveryMenuTypeID.ChainInfo);
    	// Discovery and ChainInfo each light exactly one header; a type matching neither leaves
    	// both off.
    	m_headerDiscovery.SetActive(menuType == DiscoveryMenuTypeID.Discovery);
    	
    	m_labelChain.text = def.ChainName;
    	
    	AddAllItems(def);
    	m_transitioner.Show();
    }
    
    public void CloseAndClear()
    {
    	ClearAllItems();
    	m_transitioner.Hide();
    }
    #endregion
    
    #region Funcs
    void ClearAllItems()
    {
    	m_grid.enabled = true;
    	
    	foreach(var child in GridChildren)
    	{
        	// Detached before destroying because Unity destroys objects at frame end; otherwise
        	// the pending child would still sit under the grid at the next Reposition.
        	child.gameObject.transform.parent = null;
        	child.m_drawnIcon_main.DrawnObj.DestroyDrawnObject_UI_Icon();
        	NGUITools.Destroy(child.gameObject);
    	}

    	GridChildren.Clear();
    	
    	m_needsLayoutRefresh = true;
    }
    
    void AddAllItems(MatchObjectDefinition discoveredItem)
    {
    	m_grid.enabled = true;
    	
    	ScrollItem_ItemDiscovered itemScript;
    	GameObject itemObj;
    	// The chain is found by its English name, then one scroll item per chain slot is added in
    	// chain order, with the final slot flagged as last.
    	DiscoveryChain chain = DiscoveryChain.DiscoveryChains[discoveredItem.EnglishChainName];
    	for(int i=0; i < chain.ChainSize; i++)
    	{
        	bool isLast = (i == chain.ChainSize - 1);
        	itemObj = NGUITools.AddChild(m_grid.gameObject, PrefabDB.GetPrefab("NGUI_ItemDiscovered_Scroll_Item"));
        	itemScript = itemObj.GetComponent<ScrollItem_ItemDiscovered>();
        	
        	itemScript.SetInfo(chain.Chain[i], isLast);
        	
        	GridChildren.Add(itemScript);
    	}

    	// Both flags are consumed by later Update calls, after ShowFor has already called Show.
    	m_itemToFocusOnDuringRefresh = discoveredItem;
    	m_needsLayoutRefresh = true;
    }
    
    void FocusScrollViewOnItem(MatchObjectDefinition focusOn)
    {
    	// ChainPosition is used one-based: position 3 selects GridChildren[2], the third entry
    	// AddAllItems added. Centering is then switched off.
    	m_centerOnChild.CenterOn(GridChildren[focusOn.ChainPosition - 1].transform);
    	m_centerOnChild.enabled = false;
	}
    #endregion

}
