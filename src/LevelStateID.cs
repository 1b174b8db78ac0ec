/// <summary>
/// A level's state: Loading when created, Playing once Load finishes.
/// </summary>
public enum LevelStateID
{
	Loading,
	Playing,
	Complete,
}
