using BrataRen.MergeDragons;

/// <summary>
/// A Timer's length and time left.
/// </summary>
public class SaveData_Timer
{
	public float m_length		;
	public float m_timeLeft		;
	
	public SaveData_Timer(float length, float timeLeft)
	{
		m_length	= length	;
		m_timeLeft	= timeLeft	;
	}
	
	public SaveData_Timer(GGBinaryReader r)
	{
		m_length	= r.Read<float>()	;
		m_timeLeft	= r.Read<float>()	;
	}
	
	public void Write(GGBinaryWriter w)
	{
		w.Write(m_length)		;
		w.Write(m_timeLeft)		;
	}
}
