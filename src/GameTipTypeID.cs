/// <summary>
/// Kinds of game tip; only the screen drag lock tip exists.
/// </summary>
public enum GameTipTypeID
{
	Tip_ScreenDragLock,
}
