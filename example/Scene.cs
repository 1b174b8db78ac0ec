/*
 * Builds the objects the scripts expect to find. It creates the in-level UI with its discovery HUD
 * button, discovery menu, scroll-lock button and energy appointment labels, then the Game object.
 * Build keeps the UI and the energy appointment in static fields so Program can read their labels
 * after the frames run. Child makes a named child with its own active flag, and Label adds a child
 * named Label that carries a UILabel with the given text.
 */
using UnityEngine;

/// <summary>
/// The engine's part: builds the scene the scripts expect, as the game's scene file would.
/// </summary>
public static class Scene
{
	public static InLevel_UIEventHandler UI						;
	public static Component_EnergyAppointment EnergyAppointment	;
	
	public static Game Build()
	{
		// The UI is built before the Game object is added, because Game's level start reaches the
		// scroll-lock and discovery HUD buttons through Singleton<InLevel_UIEventHandler>.
		UI = new GameObject("InLevel_UI").AddComponent<InLevel_UIEventHandler>();
		UI.DiscoveryHudButton = Child(UI.gameObject, "HUD_Button_Discovery", true).AddComponent<HUD_Button_Discovery>();
		UI.DiscoveryMenu = BuildDiscoveryMenu(UI.gameObject)			;
		UI.ScrollLockButton = BuildScrollLockButton(UI.gameObject)		;
		
		EnergyAppointment = Child(UI.gameObject, "EnergyAppointment", true).AddComponent<Component_EnergyAppointment>();
		EnergyAppointment.m_labelText = Label(EnergyAppointment.gameObject, "Next energy in")	;
		// The time label starts empty; Program prints it next to the text label.
		EnergyAppointment.m_labelTime = Label(EnergyAppointment.gameObject, "")					;
		EnergyAppointment.m_labelFull = Label(EnergyAppointment.gameObject, "Full")				;
		
		// Added last: Awake sets Game.Instance, and Start, which runs before the first frame
		// update, loads the tables and starts the level.
		return new GameObject("Game").AddComponent<Game>()				;
	}
	
	/// <summary>
	/// The menu starts hidden; its transition shows and hides it.
	/// </summary>
	public static Menu_ItemsDiscovered BuildDiscoveryMenu(GameObject parent)
	{
		// Created inactive so the menu starts hidden; the transitioner on the same object shows it
		// again by activating it.
		GameObject obj = Child(parent, "Menu_ItemsDiscovered", false)	;
		Menu_ItemsDiscovered menu = obj.AddComponent<Menu_ItemsDiscovered>();
		menu.m_transitioner = obj.AddComponent<Component_NGUI_UITransition>();
		menu.m_labelChain = Label(obj, "")								;
		menu.m_headerDiscovery = Child(obj, "Header_Discovery", true)	;
		menu.m_headerChainInfo = Child(obj, "Header_ChainInfo", true)	;
		menu.m_scrollView = Child(obj, "ScrollView", true).AddComponent<UIScrollView>();
		// The clipping panel sits on the scroll view's own object.
		menu.m_scrollViewClippingUIPanel = menu.m_scrollView.gameObject.AddComponent<UIPanel>();
		GameObject grid = Child(menu.m_scrollView.gameObject, "Grid", true);
		menu.m_grid = grid.AddComponent<UIGrid>()						;
		menu.m_centerOnChild = grid.AddComponent<UICenterOnChild>()		;
		return menu														;
	}
	
	public static Component_NGUI_Button_ScrollLock BuildScrollLockButton(GameObject parent)
	{
		GameObject obj = Child(parent, "Button_ScrollLock", true)		;
		Component_NGUI_Button_ScrollLock button = obj.AddComponent<Component_NGUI_Button_ScrollLock>();
		button.Obj_LockBright		= Child(obj, "LockBright", true)	;
		button.Obj_LockDark			= Child(obj, "LockDark", true)		;
		button.Obj_ArrowsLight		= Child(obj, "ArrowsLight", true)	;
		button.Obj_ArrowsDark		= Child(obj, "ArrowsDark", true)	;
		button.Obj_BorderLocked		= Child(obj, "BorderLocked", true)	;
		button.Obj_BorderUnlocked	= Child(obj, "BorderUnlocked", true);
		button.Obj_LabelLocked		= Child(obj, "LabelLocked", true)	;
		button.Obj_LabelUnlocked	= Child(obj, "LabelUnlocked", true)	;
		return button													;
	}
	
	public static GameObject Child(GameObject parent, string name, bool active)
	{
		// NGUITools.AddChild parents the new object under parent; SetActive then sets its own
		// active flag.
		GameObject child = NGUITools.AddChild(parent, null)				;
		child.name = name												;
		child.SetActive(active)											;
		return child													;
	}
	
	public static UILabel Label(GameObject parent, string text)
	{
		UILabel label = Child(parent, "Label", true).AddComponent<UILabel>();
		label.text = text												;
		return label													;
	}
}
