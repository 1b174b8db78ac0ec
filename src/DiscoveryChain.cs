/*
 * Groups each loaded object definition that names a chain into one DiscoveryChain per English
 * chain name, held in a static dictionary. BuildChains then sorts each chain by ChainPosition.
 */
using System.Collections.Generic;

/// <summary>
/// The items of one merge chain, in chain order.
/// </summary>
public class DiscoveryChain
{
	public static Dictionary<string, DiscoveryChain> DiscoveryChains = new Dictionary<string, DiscoveryChain>();
	
	public List<MatchObjectDefinition> Chain = new List<MatchObjectDefinition>()	;
	
	public int ChainSize	{ get { return Chain.Count	; } }
	
	public static void BuildChains()
	{
		// Cleared first, so a reload starts from empty rather than adding to old chains.
		DiscoveryChains.Clear()															;
		foreach (MatchObjectDefinition def in MatchObjectDefinition.Definitions.Values)
		{
			if (!def.HasChain)
				continue																;
			DiscoveryChain chain;
			// The first definition seen for a chain name creates that chain.
			if (!DiscoveryChains.TryGetValue(def.EnglishChainName, out chain))
				DiscoveryChains.Add(def.EnglishChainName, chain = new DiscoveryChain())	;
			chain.Chain.Add(def)														;
		}
		// List.Sort is not stable, so items with equal positions may come out in any order.
		foreach (DiscoveryChain chain in DiscoveryChains.Values)
			chain.Chain.Sort((a, b) => a.ChainPosition.CompareTo(b.ChainPosition))		;
	}
}
