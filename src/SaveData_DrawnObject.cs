using BrataRen.MergeDragons;

/// <summary>
/// One object on the board: its definition and cell.
/// </summary>
public class SaveData_DrawnObject
{
	public string m_definitionID = string.Empty	;
	public int m_cellX							;
	public int m_cellY							;
	
	public SaveData_DrawnObject() {}
	
	public SaveData_DrawnObject(GGBinaryReader r)
	{
		m_definitionID	= r.Read<string>()		;
		m_cellX			= r.Read<int>()			;
		m_cellY			= r.Read<int>()			;
	}
	
	public void Write(GGBinaryWriter w)
	{
		w.Write(m_definitionID)					;
		w.Write(m_cellX)						;
		w.Write(m_cellY)						;
	}
}
