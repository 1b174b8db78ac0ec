/// <summary>
/// Base of an event's custom data.
/// </summary>
[System.Serializable]
public class GGEventCustomData {}
