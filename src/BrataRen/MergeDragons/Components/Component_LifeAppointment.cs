/*
 * Keeps a local countdown to the next life appointment and, when it runs out, credits lives
 * through Currencies and restarts it with the seconds still to go. Start fills the timer before
 * the first Update needs it. Update ticks the timer every frame but checks for completion only
 * once per second, using a one-second timer. Returning from pause and the cheat hook run the same
 * credit-and-reset.
 */
using UnityEngine;

namespace BrataRen.MergeDragons.Components
{
    public class Component_LifeAppointment : MonoBehaviour
    {
        //----- LOCAL	
        Timer m_timeToAppt;
        Timer m_secondTimer = new Timer(1f);

        //--------------------------------------------
        public Timer GetTimer()
        {
            return m_timeToAppt;
        }

        void Start()
        {
            CashInApptAndResetIfDone();
            UpdateCountdown();
        }

        void Update()
        {
            m_timeToAppt.Update(Time.deltaTime);

            m_secondTimer.Update(Time.deltaTime);
            if (m_secondTimer.Going)
                return;

            UpdateCountdown();
            m_secondTimer.Reset();

        }

        void UpdateCountdown()
        {
            if (m_timeToAppt.Done)
                CashInApptAndResetIfDone();
        }

        void CashInApptAndResetIfDone()
        {
            Currencies.UpdateLifeFromAppointment();
            int secondsUntilNextLife = Currencies.s_nextLifeTime.Appointment_SecondsUntil();
            // The first call, from Start, creates the timer, and later calls reuse it, so anything
            // holding the result of GetTimer keeps seeing the live countdown.
            if (m_timeToAppt == null)
                m_timeToAppt = new Timer(secondsUntilNextLife);
            else
                m_timeToAppt.Set(secondsUntilNextLife);
        }
                
        public void Cheat_ApptChanged()
        {
            CashInApptAndResetIfDone();
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
                CashInApptAndResetIfDone();
        }
    }

}
