using UnityEngine;

/// <summary>
/// A punch of the scale: it swells and comes back to where it began over the given seconds.
/// </summary>
public class Tween : MonoBehaviour
{
	const float k_punchAmount = 0.2f	;
	
	string		m_id					;
	float		m_seconds				;
	float		m_elapsed				;
	Vector3		m_startScale			;
	
	/// <summary>
	/// A punch on an object that is still punching starts over from the scale that one began at.
	/// </summary>
	public static Tween PunchScale(GameObject obj, string id, float seconds)
	{
		Tween tween = obj.GetComponent<Tween>()			;
		if (tween == null)
		{
			tween = obj.AddComponent<Tween>()				;
			tween.m_startScale = obj.transform.localScale	;
		}
		tween.m_id = id					;
		tween.m_seconds = seconds		;
		tween.m_elapsed = 0f			;
		return tween					;
	}
	
	void Update()
	{
		m_elapsed += Time.deltaTime		;
		if (m_elapsed >= m_seconds)
		{
			transform.localScale = m_startScale				;
			Destroy(this)				;
			return						;
		}
		float punch = 1f + k_punchAmount * (float)System.Math.Sin(System.Math.PI * m_elapsed / m_seconds);
		transform.localScale = m_startScale * punch			;
	}
}
