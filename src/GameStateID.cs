/// <summary>
/// Where the player is; InLevelOrHome is true for InLevel and Home.
/// </summary>
public enum GameStateID
{
	WorldMap,
	InLevel,
	Home,
}
