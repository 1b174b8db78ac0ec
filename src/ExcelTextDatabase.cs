using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One tab of a data sheet: the resource fileName/tabName, tab-separated, the first line the headers.
/// </summary>
public class ExcelTextDatabase
{
	public List<ExcelRow> Rows = new List<ExcelRow>()								;
	
	public ExcelTextDatabase(string fileName, string tabName)
	{
		TextAsset asset = Resources.Load(fileName + "/" + tabName) as TextAsset		;
		if (asset == null)
		{
			GuiManager.ErrorMessage("Could not find data sheet: " + fileName + "/" + tabName);
			return																	;
		}
		StringReader reader = new StringReader(asset.text)							;
		string line = reader.ReadLine()												;
		if (line == null)
			return																	;
		string[] headers = line.Split('\t')											;
		while ((line = reader.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Rows.Add(new ExcelRow(headers, line.Split('\t')))					;
	}
}
