using BrataRen.MergeDragons;

/// <summary>
/// The enemy director's wave and the time until its next one.
/// </summary>
public class SaveData_EnemyDirector
{
	public int m_waveNumber					;
	public float m_secondsToNextWave		;
	
	public SaveData_EnemyDirector() {}
	
	public SaveData_EnemyDirector(GGBinaryReader r)
	{
		m_waveNumber		= r.Read<int>()		;
		m_secondsToNextWave	= r.Read<float>()	;
	}
	
	public void Write(GGBinaryWriter w)
	{
		w.Write(m_waveNumber)					;
		w.Write(m_secondsToNextWave)			;
	}
}
