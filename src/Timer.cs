using System;

/// <summary>
/// Counts down from its length by the time it is given.
/// </summary>
public class Timer
{
	float m_length			;
	float m_timeLeft		;
	
	public Timer() : this(0f) {}
	
	public Timer(float seconds)
	{
		Set(seconds)		;
	}
	
	public float Length		{ get { return m_length		; } }
	public float TimeLeft	{ get { return m_timeLeft	; } }
	public bool Going		{ get { return m_timeLeft > 0f; } }
	public bool Done		{ get { return !Going		; } }
	
	public void Update(float deltaTime)
	{
		m_timeLeft = Math.Max(0f, m_timeLeft - deltaTime);
	}
	
	/// <summary>
	/// Restarts from its length.
	/// </summary>
	public void Reset()
	{
		m_timeLeft = m_length	;
	}
	
	public void Set(float seconds)
	{
		m_length	= seconds	;
		m_timeLeft	= seconds	;
	}
	
	public string GetDisplayString(int units)
	{
		return GetDisplayString(m_timeLeft, units);
	}
	
	public static string GetDisplayString(float seconds)
	{
		return GetDisplayString(seconds, 2)		;
	}
	
	/// <summary>
	/// The time in at most that many of its largest units, whole seconds rounded up: 3725 s with 2
	/// units is "1h 2m".
	/// </summary>
	static string GetDisplayString(float seconds, int units)
	{
		long left = (long)Math.Ceiling(Math.Max(0f, seconds));
		long[] sizes = { 86400, 3600, 60, 1 }	;
		string[] names = { "d", "h", "m", "s" }	;
		string text = string.Empty				;
		for (int i = 0; i < sizes.Length && units > 0; i++)
		{
			long count = left / sizes[i]		;
			left %= sizes[i]					;
			if (count == 0 && text == string.Empty && i < sizes.Length - 1)
				continue						;
			text += (text == string.Empty ? "" : " ") + count + names[i];
			units--								;
		}
		return text								;
	}
	
	public SaveData_Timer GetSaveDataObject()
	{
		return new SaveData_Timer(m_length, m_timeLeft);
	}
}
