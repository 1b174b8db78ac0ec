/// <summary>
/// Help arrow kinds; each one names its own PlayerPrefs disable key.
/// </summary>
public enum HelpArrowTypeID
{
	ScrollLock,
}
