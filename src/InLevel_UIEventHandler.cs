using UnityEngine;

/// <summary>
/// The in-level UI's scene object, holding its HUD parts.
/// </summary>
public class InLevel_UIEventHandler : MonoBehaviour
{
	public HUD_Button_Discovery				DiscoveryHudButton	;
	public Menu_ItemsDiscovered				DiscoveryMenu		;
	public Component_NGUI_Button_ScrollLock	ScrollLockButton	;
}
