// Stand-in for the NGUI user-interface plug-in: the widgets the game's scripts set, with grid layout,
// centring on a child, and adding or removing children. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISlider : UIWidget
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = new Color(1f, 1f, 1f);
	public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour {}

public class UIScrollView : MonoBehaviour {}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	/// <summary>
	/// Lays the children out in order along x, one cell apart.
	/// </summary>
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0f, 0f);
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	/// <summary>
	/// Moves this object so that the child (one of its own) sits at the parent's origin.
	/// </summary>
	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		transform.localPosition = Vector3.zero - target.localPosition;
	}
}

public static class NGUITools
{
	/// <summary>
	/// Instantiates the prefab (or a new empty object when it is null) under the parent.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = prefab != null ? Object.Instantiate(prefab) : new GameObject();
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = new Vector3(1f, 1f, 1f);
		return child;
	}

	public static void Destroy(Object obj)
	{
		if (obj is GameObject go && go != null)
			go.transform.parent = null;
		Object.Destroy(obj);
	}
}
