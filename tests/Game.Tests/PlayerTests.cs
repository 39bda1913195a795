/*
 * Checks the player scripts: movement and jumping through the FPS input controller, the flashlight
 * toggle, the lagging follower, health decay and its camera effects, pausing, camera shake and
 * key-name lookup. Health-related tests share the Health helper, which fixes the random seed and
 * adds the camera, static renderer and player the health script expects to find. A HealthChanger
 * then calls the health methods every frame, so the checks are made after whole seconds of
 * simulated time rather than after single calls. Most tests drive time with Engine.Run and input
 * with Press, Release and Tap.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Calls PlayerHealth's change methods each frame, as the enemy's script does.
/// </summary>
class HealthChanger : MonoBehaviour
{
	/// <summary>
	/// Set before the first frame; Update dereferences it whenever step is non-zero.
	/// </summary>
	public PlayerHealth target;
	/// <summary>
	/// Negative drains health each frame, positive restores it, and zero leaves it alone.
	/// </summary>
	public int step;

	void Update()
	{
		if (step < 0) target.DecreaseHealth();
		if (step > 0) target.IncreaseHealth();
	}
}

public class PlayerTests
{
	/// <summary>
	/// The ground is a wide flat box and the player starts at y = 1; the first frame lets the
	/// controller settle before any input.
	/// </summary>
	static GameObject Walker()
	{
		Engine.Reset();
		Scene.Add("Ground", typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		GameObject player = Scene.Add("AdvancedPlayer", typeof(FPSInputController));
		player.transform.position = new Vector3(0, 1, 0);
		Engine.Frame();
		return player;
	}

	[Fact]
	public void HeldKeysWalkThePlayerAndAJumpComesBackToTheGround()
	{
		GameObject player = Walker();
		Engine.Press(KeyCode.W);
		Engine.Run(1);
		Engine.Release(KeyCode.W);
		Engine.Frame();
		// Holding W for one second moves about 6 units forward while the height stays at 1.
		Assert.InRange(player.transform.position.z, 5.8f, 6.2f);
		Assert.Equal(1, player.transform.position.y, 3);

		Scene.Tap(KeyCode.Space);
		Engine.Run(0.2f);
		// A tapped jump lifts the player above 1.8 within 0.2 s and lands back at 1 within another
		// second.
		Assert.True(player.transform.position.y > 1.8f);
		Engine.Run(1);
		Assert.Equal(1, player.transform.position.y, 3);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
	}

	[Fact]
	public void WalkingFollowsTheFacingAndADiagonalIsNoFaster()
	{
		GameObject player = Walker();
		// Turned 90 degrees, forward is +x and right is -z, so W plus D heads toward +x and -z.
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Press(KeyCode.W);
		Engine.Press(KeyCode.D);
		Engine.Run(1);
		Vector3 p = player.transform.position;
		Assert.InRange(p.x, 4f, 4.5f);
		Assert.InRange(p.z, -4.5f, -4f);
		// Each axis gets about 4.24, which is 6 divided by the square root of 2, so the diagonal
		// covers the same 6 units as straight walking.
		Assert.InRange(new Vector3(p.x, 0, p.z).magnitude, 5.8f, 6.2f);
	}

	[Fact]
	public void HoldingJumpInTheAirDoesNotLiftThePlayerFurther()
	{
		GameObject player = Walker();
		Engine.Press(KeyCode.Space);
		float top = 0;
		for (int i = 0; i < 42; i++)
		{
			Engine.Frame();
			top = Math.Max(top, player.transform.position.y);
		}
		// With jump held for 42 frames the peak stays between 2.4 and 2.65, about the same rise as
		// a single jump.
		Assert.InRange(top, 2.4f, 2.65f);
	}

	[Fact]
	public void FOrTheRightMouseButtonTogglesTheLight()
	{
		Engine.Reset();
		GameObject lamp = Scene.Add("Flashlight", typeof(Light), typeof(flashlighttoogle));
		Engine.Frame();
		Scene.Tap(KeyCode.F);
		// F switches the light off, the right mouse button switches it back on, and the left
		// button leaves it unchanged.
		Assert.False(lamp.light.enabled);
		Scene.Tap(KeyCode.Mouse1);
		Assert.True(lamp.light.enabled);
		Scene.Tap(KeyCode.Mouse0);
		Assert.True(lamp.light.enabled);
	}

	/// <summary>
	/// Yaw in degrees from the transform's forward vector: atan2 of x over z, so facing +x gives
	/// 90.
	/// </summary>
	static float Yaw(Transform t)
	{
		Vector3 f = t.rotation * Vector3.forward;
		return (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
	}

	[Fact]
	public void LagTurnsTowardTheFlashlightOverTime()
	{
		Engine.Reset();
		GameObject flashlight = new GameObject("Flashlight");
		flashlight.transform.rotation = Quaternion.Euler(0, 90, 0);
		LagPlayerScript lag = Scene.Add("Lag", typeof(LagPlayerScript)).GetComponent<LagPlayerScript>();
		lag.flashlight = flashlight;
		lag.speed = 5;
		Engine.Frame();
		// With speed 5 the first frame turns the follower only 6 to 9 degrees of the 90, and after
		// two seconds it has all but reached the flashlight's yaw.
		Assert.InRange(Yaw(lag.transform), 6f, 9f);
		Engine.Run(2);
		Assert.InRange(Yaw(lag.transform), 89.5f, 90.01f);
	}

	static PlayerHealth Health(float health, out GameObject cam)
	{
		Engine.Reset();
		// A fixed seed makes the random distortion values repeat from run to run.
		UnityEngine.Random.seed = 7;
		cam = Scene.Add("FPSCamera", typeof(Camera), typeof(Vignetting), typeof(ScreenOverlay));
		// The health script reads a renderer from this object; its texture offset is what the test
		// checks for static noise.
		Scene.Add("StaticObject", typeof(Renderer));
		PlayerHealth player = Scene.Add("Player", typeof(PlayerHealth)).GetComponent<PlayerHealth>();
		player.health = health;
		return player;
	}

	static HealthChanger Changer(PlayerHealth target, int step)
	{
		HealthChanger changer = Scene.Add("Enemy", typeof(HealthChanger)).GetComponent<HealthChanger>();
		changer.target = target;
		changer.step = step;
		return changer;
	}

	[Fact]
	public void HealthChangesAtTheDecayRateDistortsTheViewAndClearsAtFull()
	{
		GameObject cam;
		PlayerHealth player = Health(100, out cam);
		HealthChanger enemy = Changer(player, -1);
		Engine.Run(1);
		// Draining from 100 for one second leaves about 80, and the camera then shows vignetting,
		// aberration and a moved static texture.
		Assert.InRange(player.health, 79.5f, 80.5f);
		Assert.Equal(4, cam.GetComponent<Vignetting>().intensity);
		Assert.NotEqual(0, cam.GetComponent<Vignetting>().chromaticAberration);
		Assert.NotEqual(0, player.staticRenderer.material.mainTextureOffset.x + player.staticRenderer.material.mainTextureOffset.y);

		enemy.step = 1;
		Engine.Run(1.2f);
		// Healing for 1.2 s stops at 100 and clears the distortion, while the overlay intensity
		// reads 4 and the field of view returns to 60.
		Assert.Equal(100, player.health);
		Assert.Equal(0, cam.GetComponent<Vignetting>().intensity);
		Assert.Equal(0, cam.GetComponent<Vignetting>().chromaticAberration);
		Assert.Equal(4, cam.GetComponent<ScreenOverlay>().intensity);
		Assert.Equal(60, cam.camera.fieldOfView);
	}

	/// <summary>
	/// Each row gives a health value with the expected ranges of peak aberration and field of view;
	/// pairs such as 10 and 10.01, or 80 and 80.01, pin the edges between bands.
	/// </summary>
	[Theory]
	[InlineData(10, 1000, 1100, 20, 80)]
	[InlineData(10.01f, 900, 1000, 25, 75)]
	[InlineData(20, 900, 1000, 25, 75)]
	[InlineData(40, 800, 900, 30, 70)]
	[InlineData(60, 650, 800, 35, 65)]
	[InlineData(80, 500, 650, 40, 65)]
	[InlineData(80.01f, 100, 500, 50, 60)]
	[InlineData(99.99f, 100, 500, 50, 60)]
	public void EachHealthBandDistortsWithinItsRanges(float health, int topFrom, int topTo, int fovFrom, int fovTo)
	{
		GameObject cam;
		Health(health, out cam);
		// Over 300 frames the test records the peak aberration and the lowest and highest field of
		// view, since the values vary from frame to frame.
		float top = 0, low = 1000, high = 0;
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame();
			top = Math.Max(top, cam.GetComponent<Vignetting>().chromaticAberration);
			low = Math.Min(low, cam.camera.fieldOfView);
			high = Math.Max(high, cam.camera.fieldOfView);
		}
		// The upper bounds are reduced by one, so each range is checked as upper-exclusive.
		Assert.InRange(top, topFrom, topTo - 1);
		Assert.InRange(low, fovFrom, fovTo - 1);
		Assert.InRange(high, fovFrom, fovTo - 1);
		Assert.Equal(4, cam.GetComponent<Vignetting>().intensity);
	}

	[Fact]
	public void AboveFullHealthTheLastDistortionStays()
	{
		GameObject cam;
		PlayerHealth player = Health(50, out cam);
		Engine.Frame();
		float aberration = cam.GetComponent<Vignetting>().chromaticAberration;
		// Above 100 the health script changes nothing, so the last aberration value set at 50
		// stays.
		player.health = 100.5f;
		Engine.Run(0.5f);
		Assert.Equal(4, cam.GetComponent<Vignetting>().intensity);
		Assert.Equal(aberration, cam.GetComponent<Vignetting>().chromaticAberration);
	}

	[Fact]
	public void HealthRisesOnlyToTheStartingHealthAndARateCutSpeedsTheDrain()
	{
		GameObject cam;
		PlayerHealth player = Health(50, out cam);
		HealthChanger enemy = Changer(player, 1);
		Engine.Run(1);
		// Healing from 50 does not go past 50, which is where this player started.
		Assert.Equal(50, player.health);
		Assert.Equal(4, cam.GetComponent<Vignetting>().intensity);

		// Seven cuts bring the decay rate to 3, after which draining for 0.6 s takes health from
		// 50 to about 40.
		for (int i = 0; i < 7; i++) player.DecreaseHealthDecayRate();
		Assert.Equal(3, player.healthDecayRate, 3);
		enemy.step = -1;
		Engine.Run(0.6f);
		Assert.InRange(player.health, 39.5f, 40.5f);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AtZeroHealthOnlyTheLvl1PlayerDiesAndOnce(bool lvl1)
	{
		GameObject cam;
		PlayerHealth player = Health(100, out cam);
		player.isLvl1 = lvl1;
		LevelController level = player.gameObject.AddComponent<LevelController>();
		level.enabled = false;
		lvl1_deadeffect dead = cam.AddComponent<lvl1_deadeffect>();
		dead.enabled = false;
		cam.GetComponent<ScreenOverlay>().enabled = false;
		Scene.GameJolt();
		Changer(player, -1);
		// At about 20 per second, 100 health reaches zero near the 5 s mark, so it is still alive
		// at 4.9 s and at zero by 5.4 s.
		Engine.Run(4.9f);
		Assert.False(level.isDead);
		Engine.Run(0.5f);
		Assert.Equal(0, player.health);
		// Only the lvl1 player dies: the level's isDead flag, the death effect and the overlay are
		// enabled, and "Dead!" is logged exactly once.
		Assert.Equal(lvl1, level.isDead);
		Assert.Equal(lvl1, dead.enabled);
		Assert.Equal(lvl1, cam.GetComponent<ScreenOverlay>().enabled);
		Assert.Equal(lvl1 ? 1 : 0, Engine.Log.FindAll(l => l == "Dead!").Count);
	}

	[Fact]
	public void PauseKeyFreezesAndResumesTimeAndEscapeFreesTheCursorForAFrame()
	{
		Engine.Reset();
		PlayerPrefs.SetString("PauseKey", "P");
		Scene.Inputs();
		LookCursor look = Scene.Add("FPSCamera", typeof(LookCursor)).GetComponent<LookCursor>();
		Engine.Frame();
		// The cursor is locked after the first frame.
		Assert.True(Screen.lockCursor);

		Scene.Tap(KeyCode.P);
		Assert.Equal(0, Time.timeScale);
		Assert.True(look.paused);
		Scene.Tap(KeyCode.P);
		Assert.Equal(1, Time.timeScale);

		// Escape unlocks the cursor without pausing time, and the next frame locks it again.
		Scene.Tap(KeyCode.Escape);
		Assert.False(Screen.lockCursor);
		Assert.Equal(1, Time.timeScale);
		Engine.Frame();
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void CameraShakesWhileShakeLastsThenStaysPut()
	{
		Engine.Reset();
		GameObject cam = Scene.Add("FPSCamera", typeof(Camera));
		CameraShake shaker = Scene.Add("Shaker", typeof(CameraShake)).GetComponent<CameraShake>();
		shaker.camera = cam.camera;
		// The shake amount is used up over time; after about 0.6 s it is zero and the camera no
		// longer moves.
		shaker.shake = 0.5f;
		Engine.Frame();
		Vector3 first = cam.transform.localPosition;
		Engine.Frame();
		Assert.NotEqual(first, cam.transform.localPosition);
		Assert.InRange(cam.transform.localPosition.magnitude, 0.0001f, 0.7f);

		Engine.Run(0.6f);
		Assert.Equal(0, shaker.shake);
		Vector3 still = cam.transform.localPosition;
		Engine.Run(0.2f);
		Assert.Equal(still, cam.transform.localPosition);
	}

	[Fact]
	public void KeyNamesMapToKeyCodes()
	{
		Engine.Reset();
		myInputs inputs = Scene.Inputs();
		// Names are matched in the input manager's own short upper-case forms, such as LSHIFT, ESC
		// and LMB.
		Assert.Equal(KeyCode.W, inputs.GetStringKeyToKeyCode("W"));
		Assert.Equal(KeyCode.LeftShift, inputs.GetStringKeyToKeyCode("LSHIFT"));
		Assert.Equal(KeyCode.Escape, inputs.GetStringKeyToKeyCode("ESC"));
		Assert.Equal(KeyCode.Return, inputs.GetStringKeyToKeyCode("ENTER"));
		Assert.Equal(KeyCode.UpArrow, inputs.GetStringKeyToKeyCode("UP"));
		Assert.Equal(KeyCode.Keypad7, inputs.GetStringKeyToKeyCode("KeyPad7"));
		Assert.Equal(KeyCode.Mouse0, inputs.GetStringKeyToKeyCode("LMB"));
		Assert.Equal(KeyCode.Mouse1, inputs.GetStringKeyToKeyCode("RMB"));
		Assert.Equal(KeyCode.Mouse2, inputs.GetStringKeyToKeyCode("MMB"));
	}

	[Fact]
	public void AnUnknownKeyNameIsNone()
	{
		Engine.Reset();
		myInputs inputs = Scene.Inputs();
		// Lower case, Unity's enum names, digits, an empty string and null all give KeyCode.None.
		foreach (string name in new[] { "e", "Escape", "Mouse0", "1", "", null })
			Assert.Equal(KeyCode.None, inputs.GetStringKeyToKeyCode(name));
	}
}
