using UnityEngine;

/// <summary>
/// A bouncing help arrow; once its type is disabled it hides for good.
/// </summary>
public class BouncingArrow : MonoBehaviour
{
	public HelpArrowTypeID m_type						;
	
	public static void Disable(HelpArrowTypeID type)
	{
		PlayerPrefs.SetInt(Key(type), 1)				;
	}
	
	static string Key(HelpArrowTypeID type)
	{
		return "HelpArrowDisabled_" + type				;
	}
	
	void Update()
	{
		if (PlayerPrefs.HasKey(Key(m_type)))
			gameObject.SetActive(false)					;
	}
}
