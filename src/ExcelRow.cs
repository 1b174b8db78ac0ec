using System.Collections.Generic;

/// <summary>
/// One row of a data sheet, its cells by column header. A column the sheet lacks reads as an empty
/// cell.
/// </summary>
public class ExcelRow
{
	Dictionary<string, ExcelCell> m_cells = new Dictionary<string, ExcelCell>()	;
	
	public ExcelRow(string[] headers, string[] values)
	{
		for (int i = 0; i < headers.Length; i++)
			m_cells[headers[i].Trim()] = new ExcelCell(i < values.Length ? values[i].Trim() : string.Empty);
	}
	
	public bool HasColumn(string header)
	{
		return m_cells.ContainsKey(header)										;
	}
	
	public ExcelCell this[string header]
	{
		get
		{
			ExcelCell cell;
			return m_cells.TryGetValue(header, out cell) ? cell : new ExcelCell(string.Empty);
		}
	}
}
