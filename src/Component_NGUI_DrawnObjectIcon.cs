using UnityEngine;

/// <summary>
/// A UI slot that shows a DrawnObject as its icon.
/// </summary>
public class Component_NGUI_DrawnObjectIcon : MonoBehaviour
{
	public DrawnObject DrawnObj							;
	
	public bool HasDrawnObject	{ get { return DrawnObj != null; } }
}
