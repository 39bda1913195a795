/*
 * Scripted level endings and intros run on a simulated clock and are checked at the moments their
 * events are due. Each test builds a scene through Scene and the members imported from EventScene,
 * then advances time with Engine.Run in pairs of steps that straddle each deadline, so an event
 * that fires early or late fails one of the two assertions. Results are read from Engine.Log lines
 * such as "play ...", "animation ..." and "load level ...", and from component state. Two helpers
 * return their scenes before any frame runs, so a test can change state first.
 */
using UnityEngine;
using Xunit;
using static EventScene;

public class CutsceneTests
{
	[Fact]
	public void Lvl1EndPlaysTheDoorThenTheCreatureThenTheScreamerAndLoadsTheLogo()
	{
		Engine.Reset();
		lvl1_endscript end = Scene.Add("End", typeof(lvl1_endscript)).GetComponent<lvl1_endscript>();
		end.doorClosingSound = Scene.Clip("door", 2);
		end.SlenderSounds = Scene.Clip("slender", 5);
		end.ScreamerTex = Scene.Texture("screamer");
		// The door sound is expected on the very first frame, as the only log line.
		Engine.Frame();
		Assert.Equal(new[] { "play door" }, Engine.Log);

		// Cumulative time: 1.9 s has no creature sound and 2.1 s has it, so the sound is due at
		// the 2 s mark.
		Engine.Run(1.9f);
		Assert.DoesNotContain("play slender", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("play slender", Engine.Log);

		// 2.1 + 17.8 = 19.9 s without the screamer and 20.1 s with it; one more second, 21.1 s,
		// hides it and loads the logo level.
		Engine.Run(17.8f);
		Assert.False(Scene.Shows("screamer"));
		Engine.Run(0.2f);
		Assert.True(Scene.Shows("screamer"));
		Assert.DoesNotContain("load level lvl_logo", Engine.Log);

		Engine.Run(1);
		Assert.False(Scene.Shows("screamer"));
		Assert.Contains("load level lvl_logo", Engine.Log);
	}

	[Fact]
	public void Lvl2EndCamSilencesTheScreamsShakesFrom14To20ThenGoesBlackAndLoadsLvl3()
	{
		Engine.Reset();
		GameObject cam = Scene.Add("EndCam", typeof(Camera), typeof(Vignetting), typeof(ScreenOverlay), typeof(lvl2_endcam));
		GameObject scream = Off("BackScream", typeof(AudioSource), typeof(AmbianceFootsteps));
		scream.audio.clip = Scene.Clip("scream", 5);
		scream.audio.loop = true;
		scream.audio.Play();
		scream.GetComponent<AmbianceFootsteps>().sound = new[] { Scene.Clip("scream", 5) };
		lvl2_endcam endcam = cam.GetComponent<lvl2_endcam>();
		endcam.backscream = scream;
		endcam.endcol = Off("EndCollider");
		Vignetting vignetting = cam.GetComponent<Vignetting>();
		// The first frame is expected to switch on the scream object and the end collider, and to
		// stop the looping scream audio started above.
		Engine.Frame();
		Assert.True(scream.active && endcam.endcol.active);
		Assert.False(scream.audio.isPlaying);

		// At 13.9 s there is a single "play scream" line and the camera effects are untouched; at
		// 14.1 s the vignette is at 4 and the overlay is on.
		Engine.Run(13.9f);
		Assert.Equal(1, Count("play scream"));
		Assert.Equal(0, vignetting.intensity);
		Assert.Equal(60, cam.camera.fieldOfView);
		Engine.Run(0.2f);
		Assert.Equal(4, vignetting.intensity);
		Assert.True(cam.GetComponent<ScreenOverlay>().enabled);

		// At 20.1 s the vignette and field of view are back at 0 and 60 and the background is
		// black; 23.9 s has no load and 24.1 s loads lvl3.
		Engine.Run(6);
		Assert.Equal(0, vignetting.intensity);
		Assert.Equal(60, cam.camera.fieldOfView);
		Assert.Equal(Color.black, cam.camera.backgroundColor);
		Engine.Run(3.8f);
		Assert.DoesNotContain("load level lvl3", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("load level lvl3", Engine.Log);
	}

	/// <summary>
	/// Builds the level 4 ending without running a frame; endCam comes back both through the out
	/// parameter and as the return value.
	/// </summary>
	static GameObject Lvl4Scene(out GameObject endCam)
	{
		Engine.Reset();
		Sound("ScreamSound");
		Scene.Add("AdvancedPlayer");
		Scene.Add("Door");
		endCam = Off("EndCam");
		Scene.Add("Player", typeof(lvl4plScript)).GetComponent<lvl4plScript>().endCam = endCam;
		return endCam;
	}

	[Fact]
	public void Lvl4ScreamsAt2sAndSwitchesToTheEndingCameraAt3s()
	{
		GameObject endCam;
		Lvl4Scene(out endCam);
		GameObject player = GameObject.Find("AdvancedPlayer"), door = GameObject.Find("Door");
		// The scream is due at 2 s (1.9 s, then 2.1 s) and the ending camera at 3 s (2.9 s, then
		// 3.1 s), when the player and door are switched off.
		Engine.Run(1.9f);
		Assert.DoesNotContain("play ScreamSound", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("play ScreamSound", Engine.Log);

		Engine.Run(0.8f);
		Assert.False(endCam.active);
		Engine.Run(0.2f);
		Assert.True(endCam.active);
		Assert.False(player.active || door.active);
	}

	[Fact]
	public void TimelinesAndMotionHoldWhileTimeScaleIsZero()
	{
		GameObject endCam;
		Lvl4Scene(out endCam);
		GameObject jeep = Scene.Add("Jeep");
		Scene.Add("Motor", typeof(jeepMotor)).GetComponent<jeepMotor>().myJeepObject = jeep;
		Engine.Frame();
		// Five seconds at timeScale 0 must log nothing and leave the camera off; afterwards 3.1 s
		// covers both the 2 s and 3 s events, so paused time counts toward neither. The expected
		// jeep position is built from frameTime alone, so it holds only if the jeep did not move
		// while paused.
		Time.timeScale = 0;
		Engine.Run(5);
		Assert.Empty(Engine.Log);
		Assert.False(endCam.active);

		Time.timeScale = 1;
		Engine.Run(3.1f);
		Assert.Contains("play ScreamSound", Engine.Log);
		Assert.True(endCam.active);
		Assert.Equal(187 * 9 * Engine.frameTime, jeep.transform.position.x, 2);
	}

	[Fact]
	public void Lvl5StartCameraAnimatesThenThePlayerTakesOverAt6s()
	{
		Engine.Reset();
		GameObject startCam = Scene.Add("StartCam", typeof(Animation));
		startCam.animation.AddClip("Lvl5StartCam", 6);
		GameObject player = Off("AdvancedPlayer");
		Scene.Add("Intro", typeof(lvl5_startcam)).GetComponent<lvl5_startcam>().AdvPlayer = player;
		Engine.Frame();
		Assert.Contains("animation Lvl5StartCam", Engine.Log);
		Assert.True(Screen.lockCursor);

		// The player takes over between 5.9 and 6.1 s, which matches the 6 s clip given to the
		// start camera.
		Engine.Run(5.9f);
		Assert.False(player.active);
		Engine.Run(0.2f);
		Assert.True(player.active);
		Assert.False(startCam.active);
	}

	/// <summary>
	/// Returns before any frame, so a test can seed PlayerPrefs first; end.Engine is a field of the
	/// scene script and is separate from the Engine class used for timing.
	/// </summary>
	static lvl5EndScene Lvl5EndScene()
	{
		Engine.Reset();
		Scene.GameJolt();
		lvl5EndScene end = Scene.Add("EndScene", typeof(lvl5EndScene)).GetComponent<lvl5EndScene>();
		end.endCam = Scene.Add("EndCam", typeof(Camera), typeof(Animation));
		end.endCam.animation.AddClip("Lvl5DeadCam", 8);
		end.endCam2 = Off("EndCam2", typeof(Camera), typeof(Bloom), typeof(Blur));
		end.Enemy = Off("Enemy");
		end.SpawnedPartOne = Off("PartOne");
		end.SpawnedPartTwo = Off("PartTwo");
		end.Keys = Sound("Keys");
		end.Engine = Sound("Engine", 30);
		end.Scream = Sound("Scream");
		end.EngineSound = Sound("EngineSound");
		end.Car = Scene.Add("Car", typeof(Animation));
		end.Car.animation.AddClip("Lvl5JeepEndAnim", 20);
		return end;
	}

	[Fact]
	public void Lvl5EndingRunsItsTimelineCountsTheDeathAndLoadsLvl6At32s()
	{
		lvl5EndScene end = Lvl5EndScene();
		Engine.Frame();
		Assert.Contains("animation Lvl5DeadCam", Engine.Log);

		// Milestones: 4.1 s spawns the enemy and both parts with the keys sound, 5.1 s starts the
		// engine, and 8.1 s brings the scream and the switch to the second camera.
		Engine.Run(4.1f);
		Assert.True(end.Enemy.active && end.SpawnedPartOne.active && end.SpawnedPartTwo.active);
		Assert.Contains("play Keys", Engine.Log);
		Engine.Run(1);
		Assert.Contains("play Engine", Engine.Log);

		Engine.Run(3);
		Assert.Contains("play Scream", Engine.Log);
		Assert.False(end.endCam.camera.enabled);
		Assert.True(end.endCam2.active);
		Assert.False(end.Engine.audio.isPlaying);
		Assert.Contains("play EngineSound", Engine.Log);
		Assert.Contains("animation Lvl5JeepEndAnim", Engine.Log);

		// 30.1 s has no load; 32.1 s counts the death in KillsCount, logs trophy 12498 and loads
		// lvl6.
		Engine.Run(22);
		Assert.True(end.endCam2.GetComponent<Bloom>().bloomIntensity > 0);
		Assert.DoesNotContain("load level lvl6", Engine.Log);
		Engine.Run(2);
		Assert.Equal(1, PlayerPrefs.GetInt("KillsCount", 0));
		Assert.Contains("trophy 12498", Engine.Log);
		Assert.Contains("load level lvl6", Engine.Log);
	}

	[Fact]
	public void AnEarlierDeathInTheSharedCountKeepsTheEndingTrophyBack()
	{
		Lvl5EndScene();
		// KillsCount is seeded at 1 before any frame, so the ending raises it to 2 and logs no
		// trophy line, but the level still loads.
		PlayerPrefs.SetInt("KillsCount", 1);
		Engine.Run(32.2f);
		Assert.Equal(2, PlayerPrefs.GetInt("KillsCount", 0));
		Assert.DoesNotContain("trophy 12498", Engine.Log);
		Assert.Contains("load level lvl6", Engine.Log);
	}

	[Fact]
	public void BonusRideMakesSixPassesThenExplodesAndLoadsTheMainMenu()
	{
		Engine.Reset();
		GameObject rig = Scene.Add("BonusCam", typeof(Animation), typeof(Camera), typeof(Vignetting), typeof(Bloom), typeof(SlenderBonusLevel));
		rig.animation.AddClip("BonusLvlCamMoving", 10);
		SlenderBonusLevel bonus = rig.GetComponent<SlenderBonusLevel>();
		bonus.lightObj = Scene.Add("Lamp", typeof(Animation));
		bonus.lightObj.animation.AddClip("BonusLvlLamp", 3);
		bonus.LightMoveSound = Sound("LightMove");
		bonus.SlenderScreamSound = Sound("Scream");
		bonus.SilentDarkSound = Sound("SilentDark");
		bonus.ExplodeSlowSound = Sound("Explode");
		GameObject[] spots = { Off("Spot1"), Off("Spot2"), Off("Spot3"), Off("Spot4") };
		bonus.SlenderPos1 = spots[0];
		bonus.SlenderPos2 = spots[1];
		bonus.SlenderPos3 = spots[2];
		bonus.SlenderPos4 = spots[3];
		bonus.SlenderSounds = new[] { Scene.Clip("scare1"), Scene.Clip("scare2") };

		// At 10.1 s exactly one of the four spots is shown, a scare sound has played and the
		// vignette is at 4.
		Engine.Run(10.1f);
		Assert.Single(spots, s => s.active);
		Assert.Contains(Engine.Log, l => l.StartsWith("play scare"));
		Assert.Equal(4, rig.GetComponent<Vignetting>().intensity);

		// By 60.1 s six camera passes have started and the explosion has played with every spot
		// hidden.
		Engine.Run(50);
		Assert.Equal(6, Count("animation BonusLvlCamMoving"));
		Assert.Contains("play Explode", Engine.Log);
		Assert.DoesNotContain(spots, s => s.active);
		Assert.Equal(60, rig.camera.fieldOfView);
		Assert.True(rig.GetComponent<Bloom>().bloomIntensity > 0);
		Assert.True(Count("animation BonusLvlLamp") > 1);

		// MainMenu is not loaded at 69.9 s but is loaded by 70.2 s.
		Engine.Run(9.8f);
		Assert.DoesNotContain("load level MainMenu", Engine.Log);
		Engine.Run(0.3f);
		Assert.Contains("load level MainMenu", Engine.Log);
	}
}
