using BrataRen.MergeDragons;

/// <summary>
/// The camera's position and zoom.
/// </summary>
public class SaveData_Camera
{
	public float m_x		;
	public float m_y		;
	public float m_zoom		;
	
	public SaveData_Camera() {}
	
	public SaveData_Camera(GGBinaryReader r)
	{
		m_x		= r.Read<float>()	;
		m_y		= r.Read<float>()	;
		m_zoom	= r.Read<float>()	;
	}
	
	public void Write(GGBinaryWriter w)
	{
		w.Write(m_x)				;
		w.Write(m_y)				;
		w.Write(m_zoom)				;
	}
}
