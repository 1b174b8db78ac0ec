/*
 * Tests the data layer: XML loaded into a tree of items, tiled map layers and overlays, level
 * saves read back in the current and older formats, UberBounds geometry and bundle items. Problems
 * are checked through Errors, which GameTest fills with every logged message that is not a plain
 * log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrataRen.MergeDragons;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
	[Fact]
	public void XmlLoadsIntoTree()
	{
		// Takes the first "a" item under the root of the Test/Doc resource.
		XmlDataItem a = new LoadedXmlData("Test/Doc").Data.DataItems["a"][0];
		List<XmlDataItem> b = a.DataItems["b"];
		Assert.Equal(new[] { 1, 2 }, b.ConvertAll(i => i.AttributeInt32("n")));
		Assert.Equal("x", b[0].Text);
		Assert.Same(a, b[1].Parent);
		Assert.Empty(a.DataItems["c"][0].DataItems);
	}

	[Fact]
	public void MissingXmlIsReported()
	{
		Assert.True(new LoadedXmlData("Test/None").HadLoadError);
		// A missing resource logs exactly one error, and that error names the resource's path.
		Assert.Contains("Test/None", Assert.Single(Errors));
	}

	static void Cell(TiledTile[][] layer, int x, int y, string tileset, int id)
	{
		// Layers are indexed [x][y], and each cell holds its tileset and ID.
		Assert.Equal(tileset, layer[x][y].Tileset.Name);
		Assert.Equal(id, layer[x][y].ID);
	}

	[Fact]
	public void GameStartsLevelWithItsMap()
	{
		MapData map = StartGame().CurrentLevel.Map;
		Assert.Equal(4, map.m_widthInCells);
		Cell(map.Ground, 0, 0, "Ground", 1);
		Cell(map.Ground, 1, 1, "Ground", 2);
		Assert.Null(map.Ground[2][1]);
		Cell(map.Entities, 1, 2, "Objects", 0);
		Cell(map.Entities, 0, 0, "Objects", 2);
		Assert.Null(map.Entities[0][2]);
		Cell(map.Fog, 3, 1, "Ground", 2);
		Assert.Empty(Errors);
	}

	[Fact]
	public void OverlayFillsOnlyEmptyCellsAndReports()
	{
		// Test/Overlay is laid over Level_1. It is expected to fill the empty cell (0, 2) but keep
		// the object already at (1, 2), logging a size mismatch and then the clash at (1, 2).
		var map = new MapData(new LoadedXmlData("Maps/Level_1"), new List<string> { "Test/Overlay" });
		Cell(map.Entities, 0, 2, "Objects", 1);
		Cell(map.Entities, 1, 2, "Objects", 0);
		Assert.Equal(2, Errors.Count);
		Assert.Contains("size mismatch", Errors[0]);
		Assert.Contains("(1, 2)", Errors[1]);
	}

	static GGBinaryReader Reader(Action<GGBinaryWriter> write)
	{
		var stream = new MemoryStream();
		write(new GGBinaryWriter(stream));
		// The stream is rewound so that the reader starts at the first byte the writer put out.
		stream.Position = 0;
		return new GGBinaryReader(stream);
	}

	[Fact]
	public void LevelSaveRoundTrips()
	{
		// Every field is set away from its default, so a field that fails to round-trip shows up.
		var save = new SaveData_Level {
			m_currentPoints = 10, m_mapVersion = 9, m_boardData = new SaveData_Board { m_widthInCells = 4, m_heightInCells = 3 },
			m_drawnObjectsData = new List<SaveData_DrawnObject> { new SaveData_DrawnObject { m_definitionID = "egg", m_cellX = 1, m_cellY = 2 } },
			m_cameraData = new SaveData_Camera { m_x = 5f, m_y = 6f, m_zoom = 7f },
			m_goals = new List<SaveData_Goal> { new SaveData_Goal { m_goalID = "g", m_progress = 8, m_complete = true } },
			m_playTimeData = new SaveData_Timer(60f, 30f), m_enemyDirector_exists = true,
			m_enemyDirector = new SaveData_EnemyDirector { m_waveNumber = 11, m_secondsToNextWave = 1.5f },
			m_rewardsSavedToFile = true, m_levelComplete = true, m_timeRemaining = 12f, m_numTimePurchases = 13 };
		var l = new SaveData_Level(Reader(save.Write));
		SaveData_DrawnObject o = Assert.Single(l.m_drawnObjectsData);
		SaveData_Goal g = Assert.Single(l.m_goals);
		Assert.Equal((10, 9, 4, 3, "egg", 1, 2), (l.m_currentPoints, l.m_mapVersion, l.m_boardData.m_widthInCells,
			l.m_boardData.m_heightInCells, o.m_definitionID, o.m_cellX, o.m_cellY));
		Assert.Equal((5f, 6f, 7f, "g", 8, true), (l.m_cameraData.m_x, l.m_cameraData.m_y, l.m_cameraData.m_zoom, g.m_goalID, g.m_progress, g.m_complete));
		Assert.Equal((60f, 30f, true, 11, 1.5f), (l.m_playTimeData.m_length, l.m_playTimeData.m_timeLeft,
			l.m_enemyDirector_exists, l.m_enemyDirector.m_waveNumber, l.m_enemyDirector.m_secondsToNextWave));
		Assert.Equal((true, true, 12f, 13), (l.m_rewardsSavedToFile, l.m_levelComplete, l.m_timeRemaining, l.m_numTimePurchases));

		GGBinaryReader r = Reader(save.Write);
		// Reading stops right after the map version 9, so the next int read is the points value,
		// 10.
		Assert.Equal(9, new SaveData_Level().ReadOnlyToMapVersion(r));
		Assert.Equal(10, r.Read<int>());
	}

	static void WriteOld(GGBinaryWriter w, int format, int goals, bool directorCutOff = false)
	{
		w.Write(format);
		if (format >= 5)
			w.Write(9);
		w.Write(10); w.Write(4); w.Write(3); w.Write(0);
		if (format >= 2) {
			w.Write(1f); w.Write(1f); w.Write(2f);
		}
		if (format >= 3)
			w.Write(goals);
		if (goals > 0)
			new SaveData_Goal { m_goalID = "g" }.Write(w);
		else if (format >= 4) {
			// With directorCutOff the flag is true and nothing follows it, so the reader runs out.
			// Otherwise the flag is false and one more true follows, which is read as rewards
			// saved.
			w.Write(60f); w.Write(30f); w.Write(directorCutOff);
			if (!directorCutOff)
				w.Write(true);
		}
	}

	[Fact]
	public void OlderFormatsReadWithDefaultsAndWriteAgain()
	{
		foreach (int format in new[] { 1, 3, 4, 5 }) {
			var save = new SaveData_Level(Reader(w => WriteOld(w, format, 0)));
			// Older formats read with defaults: zoom 0 before format 2, map version -1 before
			// format 5, and no timer or saved rewards before format 4.
			Assert.Equal((10, format >= 2 ? 2f : 0f, format >= 5 ? 9 : -1), (save.m_currentPoints, save.m_cameraData.m_zoom, save.m_mapVersion));
			Assert.Equal((format >= 4 ? 30f : 0f, format >= 4), (save.m_playTimeData.m_timeLeft, save.m_rewardsSavedToFile));
			Assert.Equal((false, -1f, 0), (save.m_levelComplete, save.m_timeRemaining, save.m_numTimePurchases));
			// Written again in the current format, the save still reads back its points.
			Assert.Equal(10, new SaveData_Level(Reader(save.Write)).m_currentPoints);
		}
		Assert.Empty(Errors);
	}

	[Fact]
	public void SectionThatFailsIsReportedAndRestDefault()
	{
		var save = new SaveData_Level(Reader(w => WriteOld(w, 7, 2)));
		Assert.Equal("g", Assert.Single(save.m_goals).m_goalID);
		// The count says two goals but only one is there: that one is kept, one error is logged,
		// and the later sections take their defaults.
		Assert.Contains("only found 1", Assert.Single(Errors));
		Assert.Equal((0f, false, false, -1f), (save.m_playTimeData.m_length, save.m_rewardsSavedToFile, save.m_levelComplete, save.m_timeRemaining));

		save = new SaveData_Level(Reader(w => WriteOld(w, 5, 0, true)));
		// A director that is flagged but missing is reported; written again, the save has no
		// director.
		Assert.Contains("Format 4", Errors[1]);
		Assert.False(new SaveData_Level(Reader(save.Write)).m_enemyDirector_exists);
	}

	[Fact]
	public void BoundsCentreSizeAndContains()
	{
		var b = new UberBounds(2f, 6f, 1f, 3f);
		// The first pair spans x from 2 to 6 and the second spans y from 1 to 3, giving centre (4,
		// 2) and size 4 by 2.
		Assert.Equal((4f, 2f, 4f, 2f), (b.X, b.Y, b.Width, b.Height));
		b.CenterOn(10f, 20f);
		Assert.Equal((8f, 12f, 19f, 21f), (b.Left, b.Right, b.Bottom, b.Top));
		Transform t = new GameObject("t").transform;
		// Points on the edges count as inside, and points half a unit beyond do not.
		foreach (var (x, y, inside) in new[] { (12f, 19f, true), (8f, 21f, true), (12.5f, 20f, false), (10f, 18.5f, false) }) {
			t.position = new Vector3(x, y, 0f);
			Assert.Equal(inside, b.Contains(t));
		}
	}

	[Fact]
	public void BundleAddCreatesMissingList()
	{
		var bundle = new BundleData("b", "n", "d", default, null, null, null);
		// With nulls passed for the last three arguments, adding an item is expected to create the
		// item list.
		bundle.AddBundleItem(new BundleItem("gem", BundleItemType.IN_GAME_ITEM, 5));
		Assert.Equal(5, Assert.Single(bundle.BundleItems).Amount);
	}
}
