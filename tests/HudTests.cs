/*
 * Tests HUD pieces: energy and life appointments that credit currency by wall-clock time, the
 * discovery button and menu, the scroll-lock button, the speed-up button and detaching.
 * Appointment times are absolute UTC DateTimes, so the tests set them relative to now with In, and
 * one test sleeps in real time. The constructor fixes energy, lives and the discovery list,
 * statics that outlive a test.
 */
using System;
using System.Linq;
using System.Threading;
using BrataRen.MergeDragons.Components;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class HudTests : GameTest
{
	public HudTests()
	{
		Currencies.Energy = 15;
		Currencies.Lives = 3;
		Menu_ItemsDiscovered.NewDiscoveryList.Clear();
	}

	/// <summary>
	/// Gives the UTC time s seconds from now; a negative s gives a time in the past.
	/// </summary>
	static DateTime In(double s) => DateTime.UtcNow.AddSeconds(s);

	static DrawnObject Obj(string id)
	{
		var o = new GameObject(id).AddComponent<DrawnObject>();
		o.Definition = MatchObjectDefinition.Definitions[id];
		return o;
	}

	// The scene's AudioManager with its clips, named as its fields.
	static void AddAudio()
	{
		var a = new GameObject("Audio").AddComponent<AudioManager>();
		// Each public AudioClip field gets a clip named after that field, so the logs read "Audio:
		// play" followed by the field's name.
		foreach (var f in typeof(AudioManager).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(a, new AudioClip { name = f.Name });
	}

	[Fact]
	public void EnergyIsCreditedOnStartAndWhenTheCountdownEnds()
	{
		// Due 110 s ago, starting the game credits one energy (15 → 16) and shows 10s. This fits a
		// 120 s interval, as does the 118 to 120 check below.
		Currencies.s_nextEnergyTime = In(-110);
		StartGame();
		UILabel time = Scene.EnergyAppointment.m_labelTime;
		Assert.Equal(16, Currencies.Energy);
		Assert.Equal("10s", time.text);
		Frames(2, 0.5f);
		Assert.Equal("9s", time.text);
		// The time is moved to 0.9 s ahead and announced with Cheat_ApptChanged, and the real
		// one-second sleep lets it fall due before the frames run.
		Currencies.s_nextEnergyTime = In(0.9);
		Scene.EnergyAppointment.Cheat_ApptChanged();
		Thread.Sleep(1000);
		Frames(2, 0.5f);
		Assert.Equal(17, Currencies.Energy);
		Assert.InRange(Currencies.s_nextEnergyTime.Appointment_SecondsUntil(), 118, 120);
	}

	[Fact]
	public void EnergyLabelWaitsASecondCheatResyncsAndResumeCatchesUp()
	{
		Currencies.s_nextEnergyTime = In(60.9);
		StartGame();
		UILabel time = Scene.EnergyAppointment.m_labelTime;
		Currencies.s_nextEnergyTime = In(30.9);
		Scene.EnergyAppointment.Cheat_ApptChanged();
		// The label keeps "1m" through the first half-second frame and shows "30s" only after a
		// full second.
		Frames(1, 0.5f);
		Assert.Equal("1m", time.text);
		Frames(1, 0.5f);
		Assert.Equal("30s", time.text);
		Currencies.s_nextEnergyTime = In(-250);
		// Due 250 s ago, pausing credits nothing, while resuming credits three: one each for the
		// times 250, 130 and 10 s ago, at 120 s apart.
		PlayerLoop.SendApplicationPause(true);
		Assert.Equal(15, Currencies.Energy);
		PlayerLoop.SendApplicationPause(false);
		Assert.Equal(18, Currencies.Energy);
		// At the maximum, a resume credits nothing more.
		Currencies.Energy = Currencies.k_maxEnergy;
		Currencies.s_nextEnergyTime = In(-130);
		PlayerLoop.SendApplicationPause(false);
		Assert.Equal(Currencies.k_maxEnergy, Currencies.Energy);
	}

	[Fact]
	public void LifeAppointmentCreditsLivesAndGivesItsCountdown()
	{
		Currencies.s_nextLifeTime = In(0.9);
		var life = new GameObject("Life").AddComponent<Component_LifeAppointment>();
		Assert.Null(life.GetTimer());
		Frames(1, 0.5f);
		Assert.Equal(3, Currencies.Lives);
		// The values fit a timer that starts from whole seconds rounded up: 0.9 becomes 1, and the
		// 0.5 s frame leaves 0.5. Below, 99.9 gives 100.
		Assert.Equal(0.5f, life.GetTimer().TimeLeft);
		Currencies.s_nextLifeTime = In(-0.01);
		Frames(1, 0.5f);
		Assert.Equal(4, Currencies.Lives);
		Assert.InRange(life.GetTimer().TimeLeft, 1799f, 1800f);
		Currencies.s_nextLifeTime = In(-1800);
		PlayerLoop.SendApplicationPause(false);
		Assert.Equal(Currencies.k_maxLives, Currencies.Lives);
		Currencies.s_nextLifeTime = In(99.9);
		life.Cheat_ApptChanged();
		Assert.Equal(100f, life.GetTimer().TimeLeft);
	}

	[Fact]
	public void DiscoveredItemShowsTheButtonWhichOpensItsChain()
	{
		StartGame();
		AddAudio();
		InLevel_UIEventHandler ui = Scene.UI;
		DrawnObject egg = Obj("Dragon_Egg_2");
		// The item is discovered twice, yet one floating text, one sound and one list entry are
		// expected.
		Menu_ItemsDiscovered.TryItemDiscovered(egg);
		Menu_ItemsDiscovered.TryItemDiscovered(egg);
		Assert.Equal(DiscoveryItemStateID.JustDiscoveredAndUnlockable, egg.Definition.m_discoveryState);
		Assert.Equal("Dragon Egg discovered!", Object.FindObjectOfType<FloatingText>().m_label.text);
		Assert.Single(Logs, l => l.StartsWith("Audio: play SFX_JustDiscoveredItem"));
		Assert.Equal(new[] { egg.Definition }, Menu_ItemsDiscovered.NewDiscoveryList);
		Assert.True(ui.DiscoveryHudButton.IsShowing);

		ui.DiscoveryHudButton.Pressed();
		Frames(2);
		Transform grid = ui.DiscoveryMenu.m_grid.transform;
		// The menu lists the egg's whole chain in order; the second item sits at x = 200 and the
		// grid is shifted to -200.
		Assert.Equal(new[] { "Dragon_Egg_1", "Dragon_Egg_2", "Dragon_Egg_3" }, Enumerable.Range(0, grid.childCount)
			.Select(i => grid.GetChild(i).GetComponent<ScrollItem_ItemDiscovered>().m_drawnIcon_main.DrawnObj.Definition.ID));
		Assert.Equal(200f, grid.GetChild(1).localPosition.x);
		Assert.Equal(-200f, grid.localPosition.x);
		Assert.Equal(1, Game.NumAndroidBackButtonHandlersShowing);

		// A simulated back press closes the menu, empties its grid and takes the handler count
		// back to 0.
		ConsoleCommands.TEST_SimulateAndroidBackButtonPress = true;
		Frames(1);
		Assert.False(ui.DiscoveryMenu.gameObject.activeSelf);
		Assert.Equal(0, grid.childCount);
		Assert.Equal(0, Game.NumAndroidBackButtonHandlersShowing);
	}

	[Fact]
	public void DiscoveryNeedsAPlayingLevelAndAnUndiscoveredChainedItem()
	{
		Game game = StartGame();
		HUD_Button_Discovery button = Scene.UI.DiscoveryHudButton;
		// None of these should be added: Egg_2 is already discovered, Premium_1 is turned down,
		// and Egg_1 comes while the level is loading.
		Obj("Dragon_Egg_1").Definition.m_discoveryState = DiscoveryItemStateID.SelectionAttemptedButFailed;
		Obj("Dragon_Egg_2").Definition.m_discoveryState = DiscoveryItemStateID.Discovered;
		Menu_ItemsDiscovered.TryItemDiscovered(Obj("Dragon_Egg_2"));
		Menu_ItemsDiscovered.TryItemDiscovered(Obj("Premium_1"));
		game.CurrentLevel.State = LevelStateID.Loading;
		Menu_ItemsDiscovered.TryItemDiscovered(Obj("Dragon_Egg_1"));
		Assert.Empty(Menu_ItemsDiscovered.NewDiscoveryList);
		Assert.False(button.IsShowing);

		game.CurrentLevel.State = LevelStateID.Playing;
		// While the level is playing, Egg_1 is accepted despite its failed attempt; once the level
		// is complete, the button no longer wants to show.
		Menu_ItemsDiscovered.TryItemDiscovered(Obj("Dragon_Egg_1"));
		Assert.True(button.IsShowing && button.WantsToShow());
		game.CurrentLevel.State = LevelStateID.Complete;
		Assert.False(button.WantsToShow());
	}

	[Fact]
	public void DiscoveryButtonAccessAndMenuBackButtonCount()
	{
		Game game = StartGame();
		HUD_Button_Discovery button = Scene.UI.DiscoveryHudButton;
		button.gameObject.SetActive(true);
		// Pressed with nothing new to show, the button logs one error and hides.
		button.Pressed();
		Assert.Single(Errors);
		Assert.False(button.IsShowing);

		Assert.Same(button.gameObject, HUD_Button_Discovery.DiscoveryButtonObj);
		// The static accessors answer in Home and InLevel, but give null on the world map and in a
		// level with no current level.
		Game.GameState = GameStateID.Home;
		Assert.Same(button, HUD_Button_Discovery.Instance);
		Game.GameState = GameStateID.WorldMap;
		Assert.Null(HUD_Button_Discovery.DiscoveryButtonObj);
		Game.GameState = GameStateID.InLevel;
		game.CurrentLevel = null;
		Assert.Null(HUD_Button_Discovery.Instance);
		Assert.False(button.WantsToShow());

		button.gameObject.SetActive(true);
		// IsShowing stays true even though the UI object is deactivated.
		Scene.UI.gameObject.SetActive(false);
		Assert.True(button.IsShowing);

		Menu_ItemsDiscovered menu = Scene.UI.DiscoveryMenu;
		menu.m_transitioner.Show();
		Game.NumAndroidBackButtonHandlersShowing = 0;
		// Hiding with the count already at 0 leaves it at 0.
		menu.m_transitioner.Hide();
		Assert.Equal(0, Game.NumAndroidBackButtonHandlersShowing);
	}

	static void AssertLooks(Component_NGUI_Button_ScrollLock b, bool locked)
	{
		// Each look switches on four objects and switches off the other four.
		foreach (var o in new[] { b.Obj_LockBright, b.Obj_ArrowsDark, b.Obj_BorderLocked, b.Obj_LabelLocked })
			Assert.Equal(locked, o.activeSelf);
		foreach (var o in new[] { b.Obj_LockDark, b.Obj_ArrowsLight, b.Obj_BorderUnlocked, b.Obj_LabelUnlocked })
			Assert.Equal(!locked, o.activeSelf);
	}

	[Fact]
	public void ScrollLockRestoresOnLoadAndPressFlipsIt()
	{
		Game game = StartGame();
		AddAudio();
		var arrow = new GameObject("Arrow").AddComponent<BouncingArrow>();
		arrow.m_type = HelpArrowTypeID.ScrollLock;
		Component_NGUI_Button_ScrollLock b = Scene.UI.ScrollLockButton;
		// The saved lock state is expected to be restored by StartLevel.
		game.ScrollLock_SavedState = true;
		game.StartLevel("Level_1");
		AssertLooks(b, true);

		// A press unlocks, saves false, shows the tip, hides the scroll-lock arrow and plays the
		// toggle-off sound.
		b.Event_ButtonPressed();
		Frames(1);
		AssertLooks(b, false);
		Assert.False(game.ScrollLock_SavedState);
		Assert.Equal("The lock keeps the screen still while you drag objects.", Object.FindObjectOfType<GuiManager.ModalWindow>().m_body.text);
		Assert.False(arrow.gameObject.activeSelf);
		Assert.Contains(Logs, l => l.StartsWith("Audio: play SFX_OptionToggleOff"));
	}

	[Fact]
	public void ScrollLockHidesInScorePuzzleAndTipShowsOnce()
	{
		Game game = StartGame();
		AddAudio();
		Component_NGUI_Button_ScrollLock b = Scene.UI.ScrollLockButton;
		b.Event_ButtonPressed();
		Assert.Contains(Logs, l => l.StartsWith("Audio: play SFX_OptionToggleOn"));
		Object.FindObjectOfType<GuiManager.ModalWindow>().Event_ButtonPressed(0);
		Frames(1);
		// The tip shows only on the first press.
		b.Event_ButtonPressed();
		Assert.Null(Object.FindObjectOfType<GuiManager.ModalWindow>());

		game.ScrollLock_SavedState = true;
		// In a score puzzle the button is hidden, but it still takes the saved look.
		Game.InAnEventArea_Type2_ScorePuzzle = true;
		game.StartLevel("Level_1");
		Assert.False(b.gameObject.activeSelf);
		AssertLooks(b, true);
	}

	[Fact]
	public void SpeedUpButtonNeedsInitThenFinishesTheMeter()
	{
		var obj = new GameObject("Meter");
		var meter = obj.AddComponent<Component_ProgressMeter>();
		meter.m_slider = obj.AddComponent<UISlider>();
		meter.m_timer.Set(60f);
		var button = obj.AddComponent<Component_SpeedUpButton>();
		// Before Init, the click only logs an error.
		button.Clicked();
		Assert.Equal(new[] { "Component_SpeedUpButton didn't have m_progressMeter set." }, Errors);
		button.Init(meter);
		button.Clicked();
		Frames(1);
		Assert.Equal(1f, meter.m_slider.value);
	}

	[Fact]
	public void DetachRemovesTheWholeObject()
	{
		var obj = new GameObject("Detachable");
		GameObject child = NGUITools.AddChild(obj, null);
		obj.AddComponent<Component_Detachable>().Detach();
		// The destroy at the end of the frame takes the child added by NGUITools along with its
		// parent.
		Frames(1);
		Assert.True(obj == null && child == null);
	}
}
