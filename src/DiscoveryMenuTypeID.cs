/// <summary>
/// The two views of the discovery menu: discovery and chain info.
/// </summary>
public enum DiscoveryMenuTypeID
{
	Discovery,
	ChainInfo,
}
