using System;
using System.Collections.Generic;

/// <summary>
/// One element of a loaded XML tree.
/// </summary>
public class XmlDataItem
{
	public string Name																				;
	public XmlDataItem Parent																		;
	public string Text																				;
	public Dictionary<string, List<XmlDataItem>> DataItems = new Dictionary<string, List<XmlDataItem>>();
	public Dictionary<string, string> Attributes = new Dictionary<string, string>()					;
	
	public int AttributeInt32(string name)
	{
		return Convert.ToInt32(Attributes[name])													;
	}
}
