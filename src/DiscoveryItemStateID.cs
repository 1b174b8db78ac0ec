/// <summary>
/// Discovery states of an object definition, held in m_discoveryState.
/// </summary>
public enum DiscoveryItemStateID
{
	Undiscovered,
	SelectionAttemptedButFailed,
	JustDiscoveredAndUnlockable,
	Discovered,
}
