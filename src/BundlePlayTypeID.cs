/// <summary>
/// How a clip is picked from a bundle; Random is the only value.
/// </summary>
public enum BundlePlayTypeID
{
	Random,
}
