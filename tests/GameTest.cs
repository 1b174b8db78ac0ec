using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with fresh saved prefs, and sees what the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Logs = new List<string>();
	protected readonly List<string> Errors = new List<string>();

	protected GameTest()
	{
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		AndroidJavaObject.Calls.Clear();
		Game.Instance = null;
		Game.GameState = GameStateID.WorldMap;
		Game.NumAndroidBackButtonHandlersShowing = 0;
		Game.InAnEventArea_Type2_ScorePuzzle = false;
		ConsoleCommands.TEST_SimulateAndroidBackButtonPress = false;
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string message, string stackTrace, LogType type)
	{
		(type == LogType.Log ? Logs : Errors).Add(message);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.RunFrame(deltaTime);
	}

	/// <summary>
	/// Builds the start's scene and runs the first frame, in which Game starts the level.
	/// </summary>
	protected static Game StartGame()
	{
		Game game = Scene.Build();
		Frames(1);
		return game;
	}
}
