using UnityEngine;

/// <summary>
/// Shows and hides the window object it sits on.
/// </summary>
public class Component_NGUI_UITransition : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true)		;
	}
	
	public void Hide()
	{
		gameObject.SetActive(false)		;
	}
}
