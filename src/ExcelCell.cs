using System;
using System.Globalization;

/// <summary>
/// One cell of a data sheet. An empty cell casts to "", 0 or false.
/// </summary>
public class ExcelCell
{
	readonly string m_value													;
	
	public ExcelCell(string value)
	{
		m_value = value														;
	}
	
	public bool HasValue	{ get { return m_value.Length > 0; } }
	
	/// <summary>
	/// The comma-separated values of the cell; null when it is empty.
	/// </summary>
	public string[] StringArray()
	{
		if (!HasValue)
			return null														;
		string[] values = m_value.Split(',')								;
		for (int i = 0; i < values.Length; i++)
			values[i] = values[i].Trim()									;
		return values														;
	}
	
	public static explicit operator string(ExcelCell cell)	{ return cell.m_value; }
	public static explicit operator int(ExcelCell cell)		{ return cell.HasValue ? int.Parse(cell.m_value, CultureInfo.InvariantCulture) : 0; }
	public static explicit operator float(ExcelCell cell)	{ return cell.HasValue ? float.Parse(cell.m_value, CultureInfo.InvariantCulture) : 0f; }
	
	/// <summary>
	/// TRUE, 1, x or yes, in any case, is true.
	/// </summary>
	public static explicit operator bool(ExcelCell cell)
	{
		string v = cell.m_value.ToLowerInvariant()							;
		return v == "true" || v == "1" || v == "x" || v == "yes"			;
	}
}
