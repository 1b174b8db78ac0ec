using System.Collections.Generic;

/// <summary>
/// Loads each tileset once, from the resource Tilesets/name, and turns the current map's GIDs into
/// tiles.
/// </summary>
public class TilesetManager
{
	public static readonly TilesetManager Instance = new TilesetManager()				;
	
	Dictionary<string, TiledTileset> m_tilesets = new Dictionary<string, TiledTileset>()	;
	
	public TiledTileset GetTileset(string fileName)
	{
		TiledTileset tileset;
		if (!m_tilesets.TryGetValue(fileName, out tileset))
		{
			LoadedXmlData xml = new LoadedXmlData("Tilesets/" + fileName)				;
			if (xml.HadLoadError)
				return null																;
			tileset = new TiledTileset(xml.Data.DataItems["tileset"][0])				;
			m_tilesets.Add(fileName, tileset)											;
		}
		return tileset																	;
	}
	
	/// <summary>
	/// Sets each tileset's first GID as the current map gives it; tilesets the map doesn't use get
	/// none.
	/// </summary>
	public void CalibrateGIDsForCurrentLevel(UberDictionary<TiledTileset, int> tilesetToFirstGID)
	{
		foreach (TiledTileset tileset in m_tilesets.Values)
			tileset.FirstGID = tilesetToFirstGID.ContainsKey(tileset) ? tilesetToFirstGID[tileset] : -1;
	}
	
	/// <summary>
	/// A new tile of the tileset whose GID range holds gid, or null.
	/// </summary>
	public TiledTile this[int gid]
	{
		get
		{
			foreach (TiledTileset tileset in m_tilesets.Values)
				if (tileset.FirstGID >= 0 && gid >= tileset.FirstGID && gid < tileset.FirstGID + tileset.TileCount)
					return new TiledTile(tileset, gid - tileset.FirstGID)				;
			return null																	;
		}
	}
}
