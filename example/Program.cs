using System;
using UnityEngine;

/// <summary>
/// Starts the game: builds the scene, lets Game start the level, plays a few seconds of frames and
/// prints what the HUD shows.
/// </summary>
public static class Program
{
	const float k_frameSeconds	= 0.1f	;
	const int k_frames			= 30	;
	
	public static void Main()
	{
		Game game = Scene.Build()										;
		for (int i = 0; i < k_frames; i++)
			PlayerLoop.RunFrame(k_frameSeconds)							;
		
		Console.WriteLine("Level: " + game.CurrentLevel.Name + ", " + game.CurrentLevel.State
			+ ", map " + game.CurrentLevel.Map.m_widthInCells + "x" + game.CurrentLevel.Map.m_heightInCells);
		Console.WriteLine("Energy: " + Currencies.Energy + "/" + Currencies.k_maxEnergy + ", "
			+ Scene.EnergyAppointment.m_labelText.text + " " + Scene.EnergyAppointment.m_labelTime.text);
		Console.WriteLine("Scroll lock: " + (game.ScrollLock_SavedState ? "locked" : "unlocked")
			+ ", locked label shown: " + Scene.UI.ScrollLockButton.Obj_LabelLocked.activeSelf);
		Console.WriteLine("Discovery HUD button shown: " + Scene.UI.DiscoveryHudButton.IsShowing);
		Console.WriteLine("Discovery menu shown: " + Scene.UI.DiscoveryMenu.gameObject.activeSelf);
	}
}
