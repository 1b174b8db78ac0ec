/// <summary>
/// The running daily gem subscription; Instance is null while none runs.
/// </summary>
public class DailyPass
{
	public static DailyPass Instance	;
	
	public int DaysCollected			;
	public int DaysMissed				;
	public int DaysLeftToCollect		;
	public int GemsPerDay				;
}
