using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The prefabs by name. The art is missing, so a prefab is a blank placeholder object of that name;
/// the one whose script a job needs is assembled in its plainest working form. Prefabs sit under an
/// inactive root, out of the running scene.
/// </summary>
public static class PrefabDB
{
	static GameObject s_root													;
	static Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
	
	public static GameObject GetPrefab(string name)
	{
		GameObject prefab;
		if (s_prefabs.TryGetValue(name, out prefab) && prefab != null)
			return prefab														;
		if (s_root == null)
		{
			s_root = new GameObject("PrefabDB")									;
			s_root.SetActive(false)												;
		}
		prefab = new GameObject(name)											;
		prefab.transform.parent = s_root.transform								;
		if (name == "NGUI_ItemDiscovered_Scroll_Item")
			AssembleItemDiscoveredScrollItem(prefab)							;
		s_prefabs[name] = prefab												;
		return prefab															;
	}
	
	static void AssembleItemDiscoveredScrollItem(GameObject prefab)
	{
		ScrollItem_ItemDiscovered item = prefab.AddComponent<ScrollItem_ItemDiscovered>();
		item.m_drawnIcon_main = NGUITools.AddChild(prefab, null).AddComponent<Component_NGUI_DrawnObjectIcon>();
		item.m_arrowToNext = NGUITools.AddChild(prefab, null)					;
	}
}
