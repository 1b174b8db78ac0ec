/*
 * Loads an XML text asset from Unity Resources and builds a tree of XmlDataItem nodes under Data.
 * Child elements are grouped by name in lists, each with its attributes and text. All work happens
 * in the constructor. When the resource is missing it reports an error, sets HadLoadError and
 * leaves Data as an empty root, so callers check the flag before reading.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;

public class LoadedXmlData {

	public bool HadLoadError;

	XmlDataItem mData = new XmlDataItem();
	public XmlDataItem Data { get { return mData; } }

	public LoadedXmlData(string xmlUnityResourcePath) {
		Object resource = Resources.Load(xmlUnityResourcePath);
		if (resource == null) {
			GuiManager.ErrorMessage("Could not find resource with name: " + xmlUnityResourcePath);
			HadLoadError = true;
			return;
		}
		TextAsset xmlTextAsset = resource as TextAsset;
		
		var stringReader = new StringReader(xmlTextAsset.text);
		var reader = new XmlTextReader(stringReader);
		// With no resolver set, the reader does not fetch external resources referenced by the
		// XML.
		reader.XmlResolver = null;

		BuildLoadedXmlData(reader);
	}

	void BuildLoadedXmlData(XmlTextReader reader) {
		XmlDataItem walkingPath = mData;

		while (reader.Read()) {
			switch (reader.NodeType) {
			case XmlNodeType.Element: // The node is an element.
				XmlDataItem newXmlData = new XmlDataItem();
				newXmlData.Parent = walkingPath;
				newXmlData.Name = reader.Name;
				bool emptyElement = reader.IsEmptyElement;

				// Repeated sibling names share one list in document order, so the second <tile> is
				// DataItems["tile"][1].
				if (walkingPath.DataItems.ContainsKey(reader.Name)) {
					walkingPath.DataItems[reader.Name].Add(newXmlData);
				} else {
					List<XmlDataItem> list = new List<XmlDataItem>();
					list.Add(newXmlData);
					walkingPath.DataItems.Add(reader.Name, list);
				}

				// Load all the attributes in first:
				if (reader.HasAttributes) {
					while (reader.MoveToNextAttribute()) {
						newXmlData.Attributes.Add(reader.Name, reader.Value);
					}
				}

				// An element written as <a/> yields no EndElement, so the walker descends only
				// into non-empty elements; descending into an empty one would make the next
				// EndElement climb one level short.
				if (emptyElement) { } else {
					walkingPath = newXmlData;
				}
				break;
			case XmlNodeType.Text: //Display the text in each element.
				// Overwrites rather than appends, so when an element has several text nodes only
				// the last is kept.
				walkingPath.Text = reader.Value;
				break;
			case XmlNodeType.EndElement: //Display the end of the element.
				walkingPath = walkingPath.Parent;
				break;
			}
		}
		reader.Close();
	}
}
