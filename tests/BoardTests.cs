/*
 * Drives projectiles, sprite facing and the sleeping bar's rewarded-video button through the scene
 * PlayerLoop holds. Each test builds objects, steps frames with Frames, and checks health,
 * positions, angles and the logged sound or analytics. The constructor resets static state that
 * outlives a test, since GameTest clears only the scene.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	/// <summary>
	/// Marker put on the hit-effect prefab so that the spawned effect can be found by its type.
	/// </summary>
	class HitFX : MonoBehaviour {}

	public BoardTests()
	{
		// These statics keep their values between tests, so anything left over from an earlier
		// test is dropped here.
		Component_SleepingBar.activeRewardedVideoButton = null;
		Monster.ActiveMonsters.Clear();
	}

	static DrawnObject Obj(string name, float x)
	{
		var d = new GameObject(name).AddComponent<DrawnObject>();
		d.transform.position = new Vector3(x, 0f, 0f);
		return d;
	}

	static ProjectileDefinition Def(float speed)
	{
		// A hit of 0.25 takes a fresh target from health 1 to 0.75, the value the hit tests
		// expect.
		return new ProjectileDefinition { MoveSpeed = speed, DamagePerHit = 0.25f, HitParticleEffectPrefabName = "HitFX", SFX_HitTarget = new AudioClip { name = "hit" } };
	}

	static Component_Projectile Shoot(DrawnObject target, ProjectileDefinition def)
	{
		var p = Obj("Projectile", 0f).gameObject.AddComponent<Component_Projectile>();
		p.Init(def);
		p.ShootAt(target);
		return p;
	}

	[Fact]
	public void ProjectileFliesToItsTargetAndHitsIt()
	{
		PrefabDB.GetPrefab("HitFX").AddComponent<HitFX>();
		DrawnObject target = Obj("Target", 10f);
		var p = Shoot(target, Def(10f));
		Frames(3);
		Assert.True(p != null && target.Health == 1f);
		// Destroyed objects compare equal to null, so this loops until the projectile has removed
		// itself.
		while (p != null)
			Frames(1);
		Assert.Equal(0.75f, target.Health);
		Assert.True(Object.FindObjectOfType<HitFX>().transform.position == target.transform.position);
		Assert.NotNull(target.GetComponent<Tween>());
		Assert.Contains(Logs, l => l.StartsWith("Audio: play hit"));
	}

	[Fact]
	public void ProjectileWithNoTargetALostOneOrTooLongAFlightIsDroppedWithoutDamage()
	{
		var none = Shoot(null, Def(10f));
		DrawnObject target = Obj("Target", 10f);
		var lost = Shoot(target, Def(1f));
		Frames(1);
		Assert.True(none == null && lost != null);
		// The destroy is carried out at the end of the first frame, and the projectile is expected
		// to be gone after the second.
		Object.Destroy(target.gameObject);
		Frames(2);
		Assert.True(lost == null);
		target = Obj("Far", 100f);
		var slow = Shoot(target, Def(1f));
		// 119 frames of 0.5 s make 59.5 s of flight and the projectile remains; two more frames
		// make 60.5 s, and by then it must be gone.
		Frames(119, 0.5f);
		Assert.True(slow != null);
		Frames(2, 0.5f);
		Assert.True(slow == null && target.Health == 1f);
		Assert.DoesNotContain(Logs, l => l.StartsWith("Audio: play hit"));
	}

	[Fact]
	public void ProjectileWaitsWhilePausedAndPlaysABundleOverAClip()
	{
		DrawnObject target = Obj("Target", 10f);
		var def = Def(10f);
		def.SFX_Bundle_HitTarget = new[] { new AudioClip { name = "bundleHit" } };
		def.SFX_Chamber = new AudioClip { name = "chamber" };
		def.SFX_InChamberLoop = new AudioClip { name = "hum" };
		// A showing back-button handler counts as a pause. 130 frames of 0.5 s, longer than the
		// flight that dropped the slow projectile, leave it at the origin.
		Game.NumAndroidBackButtonHandlersShowing = 1;
		var p = Shoot(target, def);
		p.Chambered();
		Frames(130, 0.5f);
		Assert.True(p != null && p.transform.position == Vector3.zero);
		Game.NumAndroidBackButtonHandlersShowing = 0;
		Frames(30);
		Assert.True(p == null && target.Health == 0.75f);
		Assert.Contains(Logs, l => l.StartsWith("Audio: play bundleHit"));
		Assert.DoesNotContain(Logs, l => l.StartsWith("Audio: play hit"));
		Assert.Contains(Logs, l => l.StartsWith("Audio: play chamber"));
		Assert.Contains(Logs, l => l.StartsWith("Audio: loop hum"));
	}

	static Component_RotatesWithMovement Sprite(float tilt)
	{
		var r = Obj("Dragon", 0f).gameObject.AddComponent<Component_RotatesWithMovement>();
		r.transform.localEulerAngles = new Vector3(0f, 0f, tilt);
		Frames(1);
		return r;
	}

	/// <summary>
	/// Moves the sprite by dx, runs one 0.125 s frame and returns the y angle, which holds the
	/// facing.
	/// </summary>
	static float Move(Component r, float dx)
	{
		r.transform.position = r.transform.position + new Vector3(dx, 0f, 0f);
		Frames(1, 0.125f);
		return r.transform.localEulerAngles.y;
	}

	[Fact]
	public void SpriteTurnsToFaceItsMovement()
	{
		var r = Sprite(0f);
		// The expected angles step by 112.5° a frame and stop at 180 or 0: 0 → 112.5 → 180 moving
		// right, then back through 67.5 to 0 moving left.
		Assert.Equal(112.5f, Move(r, 1f));
		Assert.Equal(180f, Move(r, 1f));
		Assert.Equal(67.5f, Move(r, -1f));
		Assert.Equal(0f, Move(r, -1f));
	}

	[Fact]
	public void SpriteFacingHoldsStillFollowsItsTargetAndEndsAFlipWhenDisabled()
	{
		var r = Sprite(10f);
		Assert.Equal(0f, Move(r, 0f));
		Assert.Equal(112.5f, Move(r, 1f));
		Assert.Equal(10f, r.transform.localEulerAngles.z);
		// With no movement, a turn already started still runs on to 180.
		Assert.Equal(180f, Move(r, 0f));
		Assert.Equal(67.5f, Move(r, -1f));
		// Once disabled, the facing snaps back to 0 and movement no longer turns it.
		r.Enabled = false;
		Assert.Equal(0f, Move(r, 1f));
		Assert.Equal(0f, Move(r, 1f));
		r.Enabled = true;
		// A flip target 5 to the left holds the facing at 0 even while the sprite moves right;
		// once the target is destroyed, movement turns the sprite again.
		r.FlipTarget = Obj("Target", r.transform.position.x - 5f);
		Assert.Equal(0f, Move(r, 1f));
		Object.Destroy(r.FlipTarget.gameObject);
		Frames(1);
		Assert.Equal(112.5f, Move(r, 1f));
		Assert.True(r.FlipTarget == null);
	}

	static Component_SleepingBar Bar()
	{
		var go = new GameObject("SleepingBar");
		go.SetActive(false);
		var bar = go.AddComponent<Component_SleepingBar>();
		// The private button field is filled by reflection while the object is inactive. That
		// button is the bar's first child, which Shown reads.
		typeof(Component_SleepingBar).GetField("rewardedVideoButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bar, Scene.Child(go, "VideoButton", true));
		go.SetActive(true);
		return bar;
	}

	static bool Shown(Component bar) { return bar.transform.GetChild(0).gameObject.activeSelf; }

	static Component_MonsterHome Home()
	{
		var home = new GameObject("Home").AddComponent<Component_MonsterHome>();
		for (int i = 0; i < 6; i++)
			home.m_sleepingDragons.Add(new GameObject("Dragon").AddComponent<Monster>());
		return home;
	}

	static void Press(int button)
	{
		Object.FindObjectOfType<GuiManager.ModalWindow>().Event_ButtonPressed(button);
		Frames(1);
	}

	/// <summary>
	/// The last word of each wake_up funnel log, in the order logged.
	/// </summary>
	string[] Funnel() { return Logs.Where(l => l.StartsWith("Analytics: rewarded_funnel wake_up ")).Select(l => l.Split(' ').Last()).ToArray(); }

	[Fact]
	public void WatchingTheVideoWakesSleepingDragons()
	{
		var bar = Bar();
		var home = Home();
		Frames(1);
		Assert.False(Shown(bar));
		bar.ShowRewardedVideoButton(home);
		Assert.True(Shown(bar));
		bar.OnRewardedButtonClicked();
		var m = Object.FindObjectOfType<GuiManager.ModalWindow>();
		Assert.Equal(new[] { "Wake the dragons?", "Watch a video to wake some of your sleeping dragons.", "Watch", "Cancel" }, new[] { m.m_title.text, m.m_body.text, m.m_buttonLabels[0].text, m.m_buttonLabels[1].text });
		// GGAds calls back at once, so confirming completes the wake within Press.
		Press(0);
		Assert.InRange(Monster.ActiveMonsters.Count, 3, 5);
		Assert.Equal(6, Monster.ActiveMonsters.Count + home.m_sleepingDragons.Count);
		Assert.False(Shown(bar));
		Assert.Null(Component_SleepingBar.activeRewardedVideoButton);
		Assert.Equal(new[] { "visible", "click", "confirm", "success" }, Funnel());
	}

	[Fact]
	public void OneBarShowsTheButtonUntilItHidesItOrIsDestroyed()
	{
		Component_SleepingBar a = Bar(), b = Bar();
		var home = Home();
		a.ShowRewardedVideoButton(home);
		b.ShowRewardedVideoButton(home);
		// Only one bar shows the button at a time: b's request is refused while a is showing, and
		// b hiding leaves a in place.
		Assert.False(Shown(b));
		b.HideRewardedVideoButton();
		Assert.Same(a, Component_SleepingBar.activeRewardedVideoButton);
		a.HideRewardedVideoButton();
		b.ShowRewardedVideoButton(home);
		Assert.True(Shown(b) && !Shown(a));
		Object.Destroy(b.gameObject);
		Frames(1);
		Assert.Null(Component_SleepingBar.activeRewardedVideoButton);
		Assert.Equal(new[] { "visible", "visible" }, Funnel());
	}

	[Fact]
	public void CancelOrAGoneHomeWakesNoDragon()
	{
		var bar = Bar();
		var home = Home();
		bar.ShowRewardedVideoButton(home);
		bar.OnRewardedButtonClicked();
		// The cancel is logged. With the home then destroyed, confirming still reports success but
		// wakes no dragon.
		Press(1);
		Object.Destroy(home.gameObject);
		Frames(1);
		bar.OnRewardedButtonClicked();
		Press(0);
		Assert.Empty(Monster.ActiveMonsters);
		Assert.Equal(new[] { "visible", "click", "cancel", "click", "confirm", "success" }, Funnel());
	}
}
