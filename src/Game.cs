/*
 * On Start, Game loads the object and premium pack tables and then starts Level_1. Starting a
 * level marks the game InLevel, loads the map, and then refreshes the scroll-lock button and the
 * discovery HUD button's visibility. Static fields hold the instance, the game state and the count
 * of showing back-button menus; any nonzero count pauses the board.
 */
using UnityEngine;

/// <summary>
/// The game's start: loads the data tables and starts the level.
/// </summary>
public class Game : MonoBehaviour
{
	const string k_startLevelName = "Level_1"		;
	const string k_scrollLockKey = "ScrollLock"	;
	
	public static Game Instance					;
	public static GameStateID GameState			;
	public static int NumAndroidBackButtonHandlersShowing	;
	public static bool InAnEventArea_Type2_ScorePuzzle		;
	
	public Level CurrentLevel					;
	
	public static bool InLevelOrHome
	{
		get { return GameState == GameStateID.InLevel || GameState == GameStateID.Home; }
	}
	
	public bool ScrollLock_SavedState
	{
		// PlayerPrefs.GetInt gives 0 for a missing key, so a fresh install reads as unlocked.
		get { return PlayerPrefs.GetInt(k_scrollLockKey) == 1; }
		set { PlayerPrefs.SetInt(k_scrollLockKey, value ? 1 : 0); }
	}
	
	public static bool AndroidBackButtonOrESCPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape) || ConsoleCommands.TEST_SimulateAndroidBackButtonPress;
	}
	
	/// <summary>
	/// The board stands still while a menu that the back button closes is showing.
	/// </summary>
	public static bool IsSimulationPaused()
	{
		return NumAndroidBackButtonHandlersShowing > 0;
	}
	
	void Awake()
	{
		Instance = this								;
	}
	
	void Start()
	{
		MatchObjectDefinition.LoadDefinitions()		;
		PremiumCurrencyPackDefinition.LoadDefinitions();
		StartLevel(k_startLevelName)				;
	}
	
	public void StartLevel(string levelName)
	{
		// The level state goes from Loading to Playing inside Load, and the UI refresh runs only
		// after the map is loaded.
		CurrentLevel = new Level(levelName)			;
		GameState = GameStateID.InLevel				;
		CurrentLevel.Load()							;
		OnLevelLoaded()								;
	}
	
	void OnLevelLoaded()
	{
		Singleton<InLevel_UIEventHandler>.Instance.ScrollLockButton.Init_LevelLoaded();
		Singleton<HUDButtonSpotManager>.Instance.UpdateButtonVisibility();
	}
}
