using BrataRen.MergeDragons;

/// <summary>
/// The board's size in cells.
/// </summary>
public class SaveData_Board
{
	public int m_widthInCells	;
	public int m_heightInCells	;
	
	public SaveData_Board() {}
	
	public SaveData_Board(GGBinaryReader r)
	{
		m_widthInCells	= r.Read<int>()	;
		m_heightInCells	= r.Read<int>()	;
	}
	
	public void Write(GGBinaryWriter w)
	{
		w.Write(m_widthInCells)			;
		w.Write(m_heightInCells)		;
	}
}
