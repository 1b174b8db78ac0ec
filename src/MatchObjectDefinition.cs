using System;

/// <summary>
/// One kind of object, loaded from the object sheet; items of a chain merge into the next.
/// </summary>
public class MatchObjectDefinition
{
	const string k_DataResourceFileName	= "_Data_Objects"	;
	const string k_TabName				= "Objects"			;
	
	public static UberDictionary<string, MatchObjectDefinition> Definitions = new UberDictionary<string, MatchObjectDefinition>("Definitions", "MatchObjectDefinition");
	
	public string ID						;
	public string Name						;
	public string ChainName					;
	public string EnglishChainName			;
	public int ChainPosition				;
	public string PrefabName				;
	public DiscoveryItemStateID m_discoveryState	;
	
	public bool HasChain { get { return !string.IsNullOrEmpty(EnglishChainName); } }
	
	public MatchObjectDefinition(ExcelRow row)
	{
		ID					= (string)row["ID"]				;
		Name				= I2.Loc.ScriptLocalization.Get((string)row["Name Key"]);
		EnglishChainName	= (string)row["Chain"]			;
		ChainName			= I2.Loc.ScriptLocalization.Get("Chain_" + EnglishChainName);
		ChainPosition		= (int)row["Chain Position"]	;
		PrefabName			= (string)row["Prefab"]			;
	}
	
	public string GetVisibleLevelText()
	{
		return I2.Loc.ScriptLocalization.Get("Level").Replace("{0}", ChainPosition.ToString());
	}
	
	/// <summary>
	/// Loads every definition anew and builds the discovery chains from them.
	/// </summary>
	public static void LoadDefinitions()
	{
		Definitions.Clear()											;
		foreach (ExcelRow row in new ExcelTextDatabase(k_DataResourceFileName, k_TabName).Rows)
		{
			MatchObjectDefinition def = new MatchObjectDefinition(row)	;
			Definitions.Add(def.ID, def)							;
		}
		DiscoveryChain.BuildChains()								;
	}
}
