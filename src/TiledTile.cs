/// <summary>
/// One tile of a Tiled tileset, as placed in a map cell.
/// </summary>
public class TiledTile
{
	public TiledTileset	Tileset			;
	public int			ID				;
	
	public TiledTile(TiledTileset tileset, int id)
	{
		Tileset	= tileset				;
		ID		= id					;
	}
	
	/// <summary>
	/// The extra cells of a multi-cell object carry the IsFiller property.
	/// </summary>
	public bool IsFiller	{ get { return Tileset.HasProperty(ID, "IsFiller"); } }
}
