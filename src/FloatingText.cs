using UnityEngine;

/// <summary>
/// A label that shows a text over an object for a moment.
/// </summary>
public class FloatingText : MonoBehaviour
{
	public UILabel	m_label								;
	Timer			m_lifetime		= new Timer(2f)		;
	
	public static FloatingText CreateInfoText(string text, InfoTextColorID color, DrawnObject over)
	{
		FloatingText floating = new GameObject("FloatingText").AddComponent<FloatingText>();
		floating.m_label = floating.gameObject.AddComponent<UILabel>()	;
		floating.m_label.text = text									;
		floating.transform.position = over.DrawnObjectPosition + new Vector3(0f, 1f, 0f);
		return floating													;
	}
	
	void Update()
	{
		m_lifetime.Update(Time.deltaTime)								;
		if (m_lifetime.Done)
			Destroy(gameObject)											;
	}
}
