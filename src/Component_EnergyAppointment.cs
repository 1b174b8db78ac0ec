/*
 * Shows the countdown to the next energy appointment in a label and credits energy through
 * Currencies when it reaches zero, then restarts with the seconds remaining. The label and the
 * completion check refresh once a second, driven by a one-second timer, while the main timer ticks
 * every frame.
 */
using UnityEngine;

public class Component_EnergyAppointment : MonoBehaviour
{
	//----- CACHED REFERENCES
	public UILabel m_labelText	;
	public UILabel m_labelTime	;
    public UILabel m_labelFull;
	
	//----- LOCAL	
	Timer m_timeToAppt									;
	Timer m_secondTimer			= new Timer(1f)			;
	
	//--------------------------------------------

	void Start()
	{
		CashInApptAndResetIfDone()			;
		UpdateCountdown ()					;
	}
	
	void Update()
	{
		m_timeToAppt.Update(Time.deltaTime)	;
		
		m_secondTimer.Update(Time.deltaTime);
		if(m_secondTimer.Going)
			return							;
		
		UpdateCountdown()					;
		m_secondTimer.Reset()				;
		
	}
	
	void UpdateCountdown()
	{
		// The label is written before the done check, so after a reset it shows the new countdown
		// only on the next one-second tick.
		m_labelTime.text = m_timeToAppt.GetDisplayString(1);
		if(m_timeToAppt.Done)
			CashInApptAndResetIfDone()			;
	}
	
	void CashInApptAndResetIfDone()
	{
		Currencies.UpdateEnergyFromAppointment();
		int secondsUntilNextEnergy = Currencies.s_nextEnergyTime.Appointment_SecondsUntil();
        if (m_timeToAppt == null)
			m_timeToAppt = new Timer(secondsUntilNextEnergy);
		else
			m_timeToAppt.Set(secondsUntilNextEnergy);
	}
	
	/*
	 * 
	 * 
	 * DEBUG STUFF BELOW
	 ************************************/
	
	public void Cheat_ApptChanged()
	{
		CashInApptAndResetIfDone()					;
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if(!pauseStatus)
			CashInApptAndResetIfDone()				;
	}
}
