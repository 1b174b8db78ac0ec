using UnityEngine;

/// <summary>
/// A meter filled by its running timer.
/// </summary>
public class Component_ProgressMeter : MonoBehaviour
{
	public UISlider		m_slider							;
	public Timer		m_timer				= new Timer()	;
	
	void Update()
	{
		m_timer.Update(Time.deltaTime)						;
		if (m_slider != null && m_timer.Length > 0f)
			m_slider.value = 1f - m_timer.TimeLeft / m_timer.Length;
	}
	
	/// <summary>
	/// Finishes the running timer at once.
	/// </summary>
	public void SpeedUpButtonClicked()
	{
		m_timer.Update(m_timer.TimeLeft)					;
	}
}
