/// <summary>
/// A level: its map, loaded from Maps/<name>, and its state.
/// </summary>
public class Level
{
	public string Name						;
	public LevelStateID State				;
	public MapData Map						;
	
	public Level(string name)
	{
		Name	= name						;
		State	= LevelStateID.Loading		;
	}
	
	public void Load()
	{
		Map		= new MapData(new LoadedXmlData("Maps/" + Name));
		State	= LevelStateID.Playing		;
	}
}
