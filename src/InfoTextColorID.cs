/// <summary>
/// Colors for FloatingText info texts; Green is the only value.
/// </summary>
public enum InfoTextColorID
{
	Green,
}
