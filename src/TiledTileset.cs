using System.Collections.Generic;

/// <summary>
/// A Tiled tileset: its tiles' properties by tile id, and the first GID it has in the current map.
/// </summary>
public class TiledTileset
{
	public string Name															;
	public int TileCount														;
	public int FirstGID = -1													;
	public Dictionary<int, Dictionary<string, string>> TileProperties = new Dictionary<int, Dictionary<string, string>>();
	
	/// <summary>
	/// Reads a tileset's XML: &lt;tileset name tilecount&gt; with &lt;tile id&gt;&lt;properties&gt;&lt;property name value/&gt;.
	/// </summary>
	public TiledTileset(XmlDataItem tilesetNode)
	{
		Name		= tilesetNode.Attributes["name"]							;
		TileCount	= tilesetNode.AttributeInt32("tilecount")					;
		List<XmlDataItem> tiles;
		if (!tilesetNode.DataItems.TryGetValue("tile", out tiles))
			return																;
		foreach (XmlDataItem tile in tiles)
		{
			var properties = new Dictionary<string, string>()					;
			TileProperties[tile.AttributeInt32("id")] = properties				;
			if (!tile.DataItems.ContainsKey("properties"))
				continue														;
			foreach (XmlDataItem property in tile.DataItems["properties"][0].DataItems["property"])
				properties[property.Attributes["name"]] = property.Attributes.ContainsKey("value") ? property.Attributes["value"] : string.Empty;
		}
	}
	
	public bool HasProperty(int tileID, string name)
	{
		Dictionary<string, string> properties;
		return TileProperties.TryGetValue(tileID, out properties) && properties.ContainsKey(name);
	}
}
