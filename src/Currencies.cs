using System;

/// <summary>
/// Energy and lives, which refill one at a time on appointments. Each due appointment adds one up to
/// the cap and books the next one an interval later.
/// </summary>
public static class Currencies
{
	public const int k_maxEnergy					= 20	;
	public const int k_maxLives						= 5		;
	public const int k_secondsPerEnergy				= 120	;
	public const int k_secondsPerLife				= 1800	;
	
	public static int Energy						= k_maxEnergy	;
	public static int Lives							= k_maxLives	;
	public static DateTime s_nextEnergyTime			= DateTime.UtcNow.AddSeconds(k_secondsPerEnergy);
	public static DateTime s_nextLifeTime			= DateTime.UtcNow.AddSeconds(k_secondsPerLife);
	
	public static void UpdateEnergyFromAppointment()
	{
		CashIn(ref Energy, k_maxEnergy, ref s_nextEnergyTime, k_secondsPerEnergy);
	}
	
	public static void UpdateLifeFromAppointment()
	{
		CashIn(ref Lives, k_maxLives, ref s_nextLifeTime, k_secondsPerLife);
	}
	
	static void CashIn(ref int amount, int max, ref DateTime appointment, int interval)
	{
		while (appointment <= DateTime.UtcNow)
		{
			if (amount < max)
				amount++								;
			appointment = appointment.AddSeconds(interval)	;
		}
	}
	
	/// <summary>
	/// Whole seconds until that time, rounded up, never below 0.
	/// </summary>
	public static int Appointment_SecondsUntil(this DateTime appointment)
	{
		return Math.Max(0, (int)Math.Ceiling((appointment - DateTime.UtcNow).TotalSeconds));
	}
}
