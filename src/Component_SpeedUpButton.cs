/*
 * Forwards a click to the progress meter given in Init, and reports an error instead if Init never
 * set one.
 */
using UnityEngine;

public class Component_SpeedUpButton : MonoBehaviour
{

	//----- CACHED REFERENCES
	
	Component_ProgressMeter				m_progressMeter				;
	
	//----- 
	
	public void Init(Component_ProgressMeter progressMeter)
	{
		m_progressMeter = progressMeter				;
	}
	
	public void Clicked()
	{
		if(m_progressMeter == null)
		{
			GuiManager.ErrorMessage("Component_SpeedUpButton didn't have m_progressMeter set.");
			return												;
		}
			
		m_progressMeter.SpeedUpButtonClicked()					;
	}

}
