using UnityEngine;

/// <summary>
/// An object drawn on the board, or as an icon in the UI.
/// </summary>
public class DrawnObject : MonoBehaviour
{
	public MatchObjectDefinition	Definition						;
	public float					Health				= 1f		;
	[HideInInspector] public bool	ForceUpdateZ					;
	
	public GameObject Root					{ get { return gameObject				; } }
	public Vector2 Position2D				{ get { return transform.position		; } }
	public Vector3 DrawnObjectPosition		{ get { return transform.position		; } }
	
	/// <summary>
	/// Icons in the UI don't turn to face their movement.
	/// </summary>
	public bool ShouldCheckForSpriteFlip()
	{
		return transform.parent == null || transform.parent.GetComponent<Component_NGUI_DrawnObjectIcon>() == null;
	}
	
	public void DoDamage(float amount)
	{
		Health -= amount												;
	}
	
	public void DestroyDrawnObject(DeathReasonID reason)
	{
		Destroy(gameObject)												;
	}
	
	public void DestroyDrawnObject_UI_Icon()
	{
		Destroy(gameObject)												;
	}
	
	/// <summary>
	/// Instantiates the prefab as a DrawnObject under the icon and hands it to the icon.
	/// </summary>
	public static DrawnObject CreateIcon_ForNGUI(GameObject prefab, Component_NGUI_DrawnObjectIcon icon, bool animated, bool keepPrefabScale = false, RenderQueueModifierID renderQueueModifier = RenderQueueModifierID.NONE)
	{
		GameObject obj = NGUITools.AddChild(icon.gameObject, prefab)	;
		DrawnObject drawnObj = obj.GetComponent<DrawnObject>()			;
		if (drawnObj == null)
			drawnObj = obj.AddComponent<DrawnObject>()					;
		icon.DrawnObj = drawnObj										;
		return drawnObj													;
	}
}
