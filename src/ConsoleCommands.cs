/// <summary>
/// When set, AndroidBackButtonOrESCPressed reports a press even without Escape.
/// </summary>
public static class ConsoleCommands
{
	public static bool TEST_SimulateAndroidBackButtonPress	;
}
