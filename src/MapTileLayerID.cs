/// <summary>
/// Ground is a second name of Ground_WillBecomeObject: one layer under two names.
/// </summary>
public enum MapTileLayerID
{
	Fog,
	Entities,
	Death,
	Ground_WillBecomeObject,
	Keys,
	Ground = Ground_WillBecomeObject,
}
