using BrataRen.MergeDragons;

/// <summary>
/// One level goal: its id, progress and whether it is complete.
/// </summary>
public class SaveData_Goal
{
	public string m_goalID = string.Empty	;
	public int m_progress					;
	public bool m_complete					;
	
	public SaveData_Goal() {}
	
	public SaveData_Goal(GGBinaryReader r)
	{
		m_goalID	= r.Read<string>()		;
		m_progress	= r.Read<int>()			;
		m_complete	= r.Read<bool>()		;
	}
	
	public void Write(GGBinaryWriter w)
	{
		w.Write(m_goalID)					;
		w.Write(m_progress)					;
		w.Write(m_complete)					;
	}
}
