public enum RenderQueueModifierID
{
	NONE,
	FRONT,
}
