using UnityEngine;

/// <summary>
/// One item of the discovery menu's chain list.
/// </summary>
public class ScrollItem_ItemDiscovered : MonoBehaviour
{
	public Component_NGUI_DrawnObjectIcon	m_drawnIcon_main	;
	public GameObject						m_arrowToNext		;
	
	public void SetInfo(MatchObjectDefinition def, bool isLast)
	{
		DrawnObject.CreateIcon_ForNGUI(PrefabDB.GetPrefab(def.PrefabName), m_drawnIcon_main, false).Definition = def;
		m_arrowToNext.SetActive(!isLast)						;
	}
}
