using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Tile layers for one map, indexed [x][y] with y = 0 at the bottom row; an empty cell is null.
/// </summary>
public class MapData {

	public int m_widthInCells;
	public int m_heightInCells;

	// The layers of data that make up a map.
	public TiledTile[][] Fog;
	public TiledTile[][] Entities;
	public TiledTile[][] Death;
	public TiledTile[][] Ground;
	public TiledTile[][] Keyholes;

	public UberDictionary<MapTileLayerID, TiledTile[][]> Layers = new UberDictionary<MapTileLayerID, TiledTile[][]>("Layers", "MapData.cs");

	/// <summary>
	/// GID 0 means an empty cell in the map data.
	/// </summary>
	const int k_NO_TILE = 0; // Denotes that a cell in our layers array has NO data in it. 

	bool m_arraysInitialized = false;

	/// <summary>
	/// The base map is parsed fully before any overlay is merged onto it.
	/// </summary>
	public MapData(LoadedXmlData xmlData, List<string> additiveMapResourceNames = null) {
		ParseXmlLevelData(xmlData);
		TryMergeAdditiveMapData(additiveMapResourceNames);
	}

#region Loading
	void InitArrays(int tilesWide, int tilesTall) {
		m_widthInCells = tilesWide;
		m_heightInCells = tilesTall;
		// Initialize our arrays that will store our level tile data
		Fog = new TiledTile[tilesWide][];
		Entities = new TiledTile[tilesWide][];
		Death = new TiledTile[tilesWide][];
		Ground = new TiledTile[tilesWide][];
		Keyholes = new TiledTile[tilesWide][];

		InitArray(Fog, MapTileLayerID.Fog);
		InitArray(Entities, MapTileLayerID.Entities);
		InitArray(Death, MapTileLayerID.Death);
		InitArray(Ground, MapTileLayerID.Ground);
		InitArray(Keyholes, MapTileLayerID.Keys);

		m_arraysInitialized = true;
	}

	/// <summary>
	/// The first layer parsed fixes the map size. Later layers of another size are only reported,
	/// not resized, so their cells can go out of range.
	/// </summary>
	void VerifyDimensionsAndArrays(int tilesWide, int tilesTall) {
		if (!m_arraysInitialized) {
			InitArrays(tilesWide, tilesTall);
		} else if (tilesWide != m_widthInCells || tilesTall != m_heightInCells) {
			GuiManager.ErrorMessage("Found a layer size mismatch. We expect that all layers cover the entire map. Mismatch sizes: ("
				+ tilesWide + ", " + tilesTall + ") != ("
				+ m_widthInCells + ", " + m_heightInCells + ")");
		}
	}

	void InitArray(TiledTile[][] tileArray, MapTileLayerID layerID) {
		for (int iCol = 0; iCol < m_widthInCells; iCol++) {
			tileArray[iCol] = new TiledTile[m_heightInCells];
		}
		// Each layer is added once per map; calling InitArrays again would throw on the duplicate
		// key.
		Layers.Add(layerID, tileArray);
	}

	void ParseXmlLevelData(LoadedXmlData xmlData) {
		// Expects exactly one root "map" node with both tileset and layer children, and throws on
		// a KeyNotFound when either is absent.
		XmlDataItem mapNode = xmlData.Data.DataItems["map"][0];

		List<XmlDataItem> allTilesetsInMap = mapNode.DataItems["tileset"];
		List<XmlDataItem> allLayersInMap = mapNode.DataItems["layer"];

		UberDictionary<TiledTileset, int> tilesetToFirstGIDMap = new UberDictionary<TiledTileset, int>("tilesetToFirstGIDMap", "ParseXmlLevelData.cs");

		foreach (XmlDataItem currTilesetNode in allTilesetsInMap) {
			// This gid accounts for any new tiles added to the level's map that did not exist when the level was last saved.
			int firstGID = currTilesetNode.AttributeInt32("firstgid");
			
			string tilesetPathReference = currTilesetNode.Attributes["source"];

			// The source attribute in the level's map node references the tileset by its full path. 
			//Most of the code doesn't care about full paths, just the file name.
			string tilesetFileName = Globals.StripPathAndFileExtension(tilesetPathReference);
			TiledTileset matchingTileset = TilesetManager.Instance.GetTileset(tilesetFileName);

			// A second tileset that resolves to the same file name would fail this Add as a
			// duplicate key.
			tilesetToFirstGIDMap.Add(matchingTileset, firstGID);
		}

		// MUST run before we try parsing the map. The parsing instantiates TiledTile instances.
		TilesetManager.Instance.CalibrateGIDsForCurrentLevel(tilesetToFirstGIDMap);

		foreach (XmlDataItem currMapLayerNode in allLayersInMap) {
			// The layer name must match a MapTileLayerID member name.
			MapTileLayerID currLayerID = Globals.GetEnumValue<MapTileLayerID>(currMapLayerNode.Attributes["name"]);
			ParseXmlMapLayer(currMapLayerNode, currLayerID);
		}
	}

	void ParseXmlMapLayer(XmlDataItem mapLayer, MapTileLayerID layerID) {
		int tilesWide = System.Convert.ToInt32(mapLayer.Attributes["width"]);
		int tilesTall = System.Convert.ToInt32(mapLayer.Attributes["height"]);

		VerifyDimensionsAndArrays(tilesWide, tilesTall);

		// Two scenarios lead to empty layer:
		// 1. There's no data node with a tile node inside for this layer. This is caused by a level's map being really old. The map's layers were different 
		// when it was last saved.
		// 2. The layer was actually saved, but was empty. That means the editor did not write out tiles for the layer in the map for the given layer.
		if (!(mapLayer.DataItems.ContainsKey("data")
		   && mapLayer.DataItems["data"][0].DataItems.ContainsKey("tile"))) {
			// The layer did not have any data! Either the map was written in an old format, or editor didn't write anything
			// because layer was blank.
			return;
		}

		List<XmlDataItem> gridData = mapLayer.DataItems["data"][0].DataItems["tile"];
		XML_LoadCells(layerID, tilesWide, tilesTall, gridData);
	}

	/// <summary>
	/// Tiles are listed row by row from the top. For example, with width 3 and height 2, tiles 0 to
	/// 2 go to y = 1 and tiles 3 to 5 go to y = 0.
	/// </summary>
	public void XML_LoadCells(MapTileLayerID layerID, int tilesWide, int tilesTall, List<XmlDataItem> gridData) {
		int currTileGID;

		// We need to parse our tilemap and fill the dataLayer

		int currXCellIndex = 0;
		// Start on the top (the y coordinate of the left corner of the tilemap)
		int currYCellIndex = tilesTall - 1;

		// Loop through all the starting positions of our map tiles
		int tileIndex = 0;
		foreach (XmlDataItem currTileNode in gridData) {
			currTileGID = System.Convert.ToInt32(currTileNode.Attributes["gid"]);
			XML_LoadCell(currTileGID, currXCellIndex, currYCellIndex, layerID);

			currXCellIndex++;
			tileIndex++;
			// Move through the data, left to right, when we fill up a row, 
			// move to the row below it (increment the 'upwards y direction' by 1)
			if (tileIndex % tilesWide == 0) {
				currXCellIndex = 0;
				currYCellIndex--;
			}
		}
	}

	void XML_LoadCell(int tileGID, int xCellIndex, int yCellIndex, MapTileLayerID layerID) {
		if (tileGID == k_NO_TILE) {
			return; // no need to record the nonexistence of tiles. We default to it
		}
		// Looking up a GID can itself create filler cells for multi-tile objects.
		TiledTile currTile = TilesetManager.Instance[tileGID];
		if(currTile == null) {
			GuiManager.ErrorMessage("Trying to access tile ID [" + tileGID + "] that doesn't exist. For map layer: " + layerID + " at cell [" 
				+ xCellIndex + ", " + yCellIndex + "]\n" +
				"Is there a multi-tile object that doesn't have its additional cells set to IsFiller? They need an IsFiller property (mark 'x' in value).\n" +
				"Or maybe you deleted a tile from a tileset that this map is still trying to use.");
			return;
		}

		// Nothing more to do for filler tiles because they have already been instantiated in the method call above.
		if (currTile.IsFiller) {
			return;
		}

		// we have a matching tile, so let's set it!
		if (layerID == MapTileLayerID.Ground_WillBecomeObject) {
			Ground[xCellIndex][yCellIndex] = currTile;
		} else if (layerID == MapTileLayerID.Death) {
			Death[xCellIndex][yCellIndex] = currTile;
		} else if (layerID == MapTileLayerID.Entities) {
			Entities[xCellIndex][yCellIndex] = currTile;
		} else if (layerID == MapTileLayerID.Fog) {
			Fog[xCellIndex][yCellIndex] = currTile;
		} else if(layerID == MapTileLayerID.Keys) {
			Keyholes[xCellIndex][yCellIndex] = currTile;
		} else {
			GuiManager.ErrorMessage("Trying to load a Map Layer in MapData.cs that has no code to handle it: " + layerID);
		}
	}
#endregion

#region Additive Map Loading
	public void TryMergeAdditiveMapData(List<string> additiveMapResourceNames) {
		if (additiveMapResourceNames == null) {
			return;
		}

		foreach (var mapResourceName in additiveMapResourceNames) {
			TryMergeAdditiveMapData(mapResourceName);
		}
	}

	public void TryMergeAdditiveMapData(string additiveMapResourceName) {
		// Only the empty string is skipped; a null name goes on to Resources.Load.
		if (additiveMapResourceName == string.Empty) {
			return; // nothing to do here
		}

		var xmlData = new LoadedXmlData(additiveMapResourceName);
		if (xmlData.HadLoadError) {
			return;
		}

		// The overlay is parsed as its own map with no overlays of its own, so overlays never
		// nest.
		var mapToAdd = new MapData(xmlData);
		AdditiveMergeFrom(mapToAdd, additiveMapResourceName);
	}

	private void AdditiveMergeFrom(MapData add, string additiveFileResource) {
		// A size mismatch is only reported and merging still goes ahead, so cells outside the
		// smaller map can go out of range.
		if(m_widthInCells != add.m_widthInCells || m_heightInCells != add.m_heightInCells) {
			GuiManager.ErrorMessage("Error loading additive map file " + additiveFileResource +
				". Dimensions of + (" + add.m_widthInCells + ", " + add.m_heightInCells + ") do not match base map file dimensions of + (" + m_widthInCells + ", " + m_heightInCells + ")");
		}

		foreach(MapTileLayerID currLayerID in add.Layers.Keys) {
			TiledTile[][] destinationTileData = this.Layers[currLayerID];
			TiledTile[][] addTileData = add.Layers[currLayerID];
			TiledTile destinationTile = null;
			TiledTile addTile = null;

			for(int iCol = 0; iCol < m_widthInCells; iCol++) {
				for(int iRow = 0; iRow < m_heightInCells; iRow++) {
					destinationTile = destinationTileData[iCol][iRow];
					addTile	= addTileData[iCol][iRow];

					if(addTile == null) {
						continue; // because they are not supposed to add a tile to this map. 
					}

					// Tiles the base map already holds win over the overlay, and each conflict is
					// reported.
					if (destinationTile != null) {
						GuiManager.ErrorMessage("Additive map " + additiveFileResource + " has a tile that conflicts with a tile in the destination on the " + currLayerID + " layer at location (" + iCol + ", " + iRow + ")");
						continue; // don't overwrite intentionally placed tiles in the destination
					}

					destinationTileData[iCol][iRow] = addTile;
				}
			}
		}
	}
#endregion
}
