/*
 * Drives level trigger, cutscene and ambient scripts through a scripted engine. Each test resets
 * the engine, builds objects with the EventScene helpers, advances frames or seconds, and checks
 * Engine.Log lines, object activity and component values. Bodies wait above the origin, and Enter
 * or Leave moves them onto or off the triggers there, each followed by one frame. Fixture methods
 * such as ShelterScene, ScareScene and TurnBackScene store what they build in the class fields, so
 * a test must call its fixture before it reads player, trigger or cam. Timed checks straddle each
 * deadline with two runs, one just short of it and one just past it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static EventScene;

/// <summary>
/// Scene pieces for the level event, cutscene and ambient tests: triggers sit at the origin, bodies
/// wait far above until Enter moves them in.
/// </summary>
static class EventScene
{
	/// <summary>
	/// Each trigger sits at the origin with its BoxCollider set as a trigger, so a body that Enter
	/// moves to the origin overlaps every trigger left there; At spreads triggers along x when a
	/// test needs them apart.
	/// </summary>
	public static GameObject Trigger(string name, params Type[] scripts)
	{
		GameObject go = Scene.Add(name, scripts);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>
	/// Bodies start at (0, 100, 0), clear of triggers at the origin, so the setup frame fires no
	/// enter; the tag defaults to "Untagged", and ShelterScene and TurnBackScene pass "Player".
	/// </summary>
	public static GameObject Body(string name, string tag = "Untagged")
	{
		GameObject go = Scene.Add(name, typeof(BoxCollider));
		go.tag = tag;
		go.transform.position = new Vector3(0, 100, 0);
		return go;
	}

	/// <summary>
	/// Moves the body onto the origin and runs one frame so the trigger's enter handling has run
	/// before the next assertion; Leave undoes the move and runs its own frame.
	/// </summary>
	public static void Enter(GameObject body) { body.transform.position = Vector3.zero; Engine.Frame(); }
	public static void Leave(GameObject body) { body.transform.position = new Vector3(0, 100, 0); Engine.Frame(); }

	/// <summary>
	/// An object whose AudioSource holds a clip of the same name.
	/// </summary>
	public static GameObject Sound(string name, float length = 1)
	{
		GameObject go = Scene.Add(name, typeof(AudioSource));
		// length sets the clip's seconds, which drives the timed checks; TurnBackScene, for
		// example, gives the radio a 10 s clip.
		go.audio.clip = Scene.Clip(name, length);
		return go;
	}

	/// <summary>
	/// Created and then deactivated, for objects that a script is expected to switch on, such as
	/// ending cameras and the creature.
	/// </summary>
	public static GameObject Off(string name, params Type[] components)
	{
		GameObject go = Scene.Add(name, components);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The camera carries the Vignetting, ScreenOverlay and Blur effects whose values the death and
	/// scare checks read.
	/// </summary>
	public static GameObject FpsCamera(string name) { return Scene.Add(name, typeof(Camera), typeof(Vignetting), typeof(ScreenOverlay), typeof(Blur)); }

	/// <summary>
	/// Counts only exact matches, so a test can tell one play from two.
	/// </summary>
	public static int Count(string line) { return Engine.Log.FindAll(l => l == line).Count; }

	/// <summary>
	/// Seeds Random so that its next Range(min, max) gives want.
	/// </summary>
	public static void NextRange(int min, int max, int want)
	{
		// Tries seeds from 0 upward; want must be a value Range(min, max) can return, which for
		// ints is min up to max - 1, or the loop never ends. On a hit the same seed is set again,
		// because the probe draw used it up, so the script's next Range call repeats the value:
		// NextRange(1, 4, 2) stops at the first seed whose draw is 2 and reseeds to it.
		for (int seed = 0; ; seed++)
		{
			UnityEngine.Random.seed = seed;
			if (UnityEngine.Random.Range(min, max) != want) continue;
			UnityEngine.Random.seed = seed;
			return;
		}
	}
}

public class LevelEventTests
{
	/// <summary>
	/// Shared scene objects, filled by the fixture helpers or by the tests; each test assigns the
	/// ones it uses.
	/// </summary>
	GameObject player, trigger, cam, radio, slender, music;

	/// <summary>
	/// The player (with a disabled LevelController) and the lvl1 shelter trigger.
	/// </summary>
	LevelController ShelterScene()
	{
		// The LevelController is added disabled; the tests only read its isSafe flag, which the
		// shelter trigger sets when the player enters.
		Engine.Reset();
		player = Body("Player", "Player");
		LevelController level = player.AddComponent<LevelController>();
		level.enabled = false;
		trigger = Trigger("WoodShelter", typeof(lvl1_woodShelter));
		trigger.GetComponent<lvl1_woodShelter>().playerObject = player;
		return level;
	}

	[Fact]
	public void PlayerInTheShelterMakesTheLevelSafe()
	{
		LevelController level = ShelterScene();
		// One frame runs before Enter so that the trigger is in place before the player arrives.
		Engine.Frame();

		Enter(player);
		Assert.True(level.isSafe);
	}

	[Fact]
	public void ShelterTurnedOnAroundThePlayerMakesTheLevelSafeInTheNextFrame()
	{
		LevelController level = ShelterScene();
		// The player is already at the origin while the trigger is off, so the overlap begins only
		// when the trigger is switched on; after that frame isSafe must be set and no exception
		// logged.
		player.transform.position = Vector3.zero;
		trigger.SetActive(false);
		Engine.Frame();

		trigger.SetActive(true);
		Engine.Frame();
		Assert.True(level.isSafe);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception"));
	}

	[Fact]
	public void DeathPlaysItsSoundThenShowsLoadingAndReloadsLvl1()
	{
		Engine.Reset();
		lvl1_dead dead = Scene.Add("Dead", typeof(lvl1_dead)).GetComponent<lvl1_dead>();
		dead.deadSound = Scene.Clip("death", 3);
		Engine.Frame();
		// The first frame plays the death clip and logs the death line, in that order and with
		// nothing else.
		Assert.Equal(new[] { "play death", "Player is dead !" }, Engine.Log);

		// The death clip is 3 s long: at 2.9 s there is no loading screen yet, and past 3 s the
		// loading text, the tip and the lvl1 load appear.
		Engine.Run(2.9f);
		Assert.False(Scene.Shows("loading..."));
		Engine.Run(0.2f);
		Assert.True(Scene.Shows("loading...") && Scene.Shows(dead.tipString));
		Assert.Contains("load level lvl1", Engine.Log);
	}

	[Fact]
	public void DeathEffectCountsTheDeathJittersTheCameraAndReloadsAt4s()
	{
		Engine.Reset();
		Scene.GameJolt();
		cam = FpsCamera("FPSCamera");
		Scene.Add("DeadEffect", typeof(lvl1_deadeffect));
		// One frame raises KillsCount from 0 to 1, logs the trophy request and sets vignetting to
		// 4.
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("KillsCount", 0));
		Assert.Contains("trophy 36693", Engine.Log);
		Assert.Equal(4, cam.GetComponent<Vignetting>().intensity);

		// Over ten frames each field of view must lie in 30..69, and more than one distinct value
		// shows that the jitter moves.
		HashSet<float> fovs = new HashSet<float>();
		for (int i = 0; i < 10; i++)
		{
			Engine.Frame();
			Assert.InRange(cam.camera.fieldOfView, 30, 69);
			fovs.Add(cam.camera.fieldOfView);
		}
		Assert.True(fovs.Count > 1);

		// The reload is checked around 4 s: 3.7 s more after the frames above is still short of
		// it, and 0.2 s beyond passes it.
		Engine.Run(3.7f);
		Assert.DoesNotContain("load level lvl1", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("load level lvl1", Engine.Log);
		Assert.True(Scene.Shows("loading..."));
	}

	[Fact]
	public void OnlyTheFirstCountedDeathAsksForItsTrophy()
	{
		Engine.Reset();
		Scene.GameJolt();
		FpsCamera("FPSCamera");
		// Starting from 1, the count becomes 2 and no trophy line is logged, so the request goes
		// out only when the count reaches 1.
		PlayerPrefs.SetInt("KillsCount", 1);
		Scene.Add("DeadEffect", typeof(lvl1_deadeffect));
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("KillsCount", 0));
		Assert.DoesNotContain("trophy 36693", Engine.Log);
	}

	[Fact]
	public void LoadingScreensPickEachOfTheFourHints()
	{
		// One set per script (outro, death, death effect, turn back); over 40 seeds every script
		// must pick each of four distinct "Hint: " tips.
		HashSet<string>[] seen = { new HashSet<string>(), new HashSet<string>(), new HashSet<string>(), new HashSet<string>() };
		for (int seed = 0; seed < 40; seed++)
		{
			Engine.Reset();
			UnityEngine.Random.seed = seed;
			Scene.GameJolt();
			FpsCamera("FPSCamera");
			lvl0a_end outro = Scene.Add("Outro", typeof(AudioSource), typeof(lvl0a_end)).GetComponent<lvl0a_end>();
			lvl1_dead dead = Scene.Add("Dead", typeof(lvl1_dead)).GetComponent<lvl1_dead>();
			dead.deadSound = Scene.Clip("death");
			lvl1_deadeffect effect = Scene.Add("DeadEffect", typeof(lvl1_deadeffect)).GetComponent<lvl1_deadeffect>();
			lvl0_TurnBackAudio turn = Scene.Add("Building", typeof(lvl0_TurnBackAudio)).GetComponent<lvl0_TurnBackAudio>();
			// Tips are read after one frame, by which time each script has chosen its tip.
			Engine.Frame();
			seen[0].Add(outro.tipString);
			seen[1].Add(dead.tipString);
			seen[2].Add(effect.tipString);
			seen[3].Add(turn.tipString);
		}
		foreach (HashSet<string> hints in seen)
		{
			Assert.Equal(4, hints.Count);
			Assert.All(hints, h => Assert.StartsWith("Hint: ", h));
		}
	}

	[Fact]
	public void Lvl2ExitHandsOverToTheEndingCameraAndItsSound()
	{
		Engine.Reset();
		cam = Off("EndingCam", typeof(AudioSource));
		cam.audio.clip = Scene.Clip("ending");
		player = Body("AdvancedPlayer");
		lvl2_end end = Trigger("Exit", typeof(lvl2_end)).GetComponent<lvl2_end>();
		end.endingcam = cam;
		end.myPlayer = player;
		Engine.Frame();

		// Entering the exit activates the ending camera, deactivates the player and plays the
		// ending clip, all in the same frame.
		Enter(player);
		Assert.True(cam.active);
		Assert.False(player.active);
		Assert.Contains("play ending", Engine.Log);
	}

	[Fact]
	public void Lvl3EndStartsTheEndingAndLoadsLvl4WhenItsSoundEnds()
	{
		Engine.Reset();
		// The animation clip is 10 s and the sound 6 s. The animation starts at entry, the sound
		// at 4 s, and the lvl4 load comes when the sound ends, about 10 s after entry.
		cam = Off("EndingCam", typeof(Animation), typeof(AudioSource));
		cam.animation.AddClip("Lvl3EndingScene", 10);
		cam.audio.clip = Scene.Clip("lvl3end", 6);
		GameObject hidden = Scene.Add("Flashlight");
		player = Body("AdvancedPlayer2");
		lvl3_end end = Trigger("End", typeof(lvl3_end)).GetComponent<lvl3_end>();
		end.myEndingCam = cam;
		end.deactiveObj = new[] { hidden };
		Engine.Frame();

		Enter(player);
		Assert.True(cam.active);
		Assert.False(hidden.active);
		Assert.Contains("animation Lvl3EndingScene", Engine.Log);
		Engine.Run(3.9f);
		Assert.DoesNotContain("play lvl3end", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("play lvl3end", Engine.Log);
		Engine.Run(5.8f);
		Assert.DoesNotContain("load level lvl4", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("load level lvl4", Engine.Log);
	}

	/// <summary>
	/// Builds the level 3 scare: a looping fountain whose stop the tests check, one Sound per
	/// scare, and a trigger with a Light and a disabled turn back collider. After the setup frame,
	/// NextRange fixes the Range(1, 4) draw: 1 picks the light explosion, 2 the stress sound and 3
	/// the scream, as the tests below check.
	/// </summary>
	Level3ScareTrigger ScareScene(int scare)
	{
		Engine.Reset();
		cam = FpsCamera("FPSCamera");
		GameObject fountain = Sound("WaterFountain");
		fountain.audio.loop = true;
		fountain.audio.Play();
		Sound("LightExplodeSound");
		Sound("StressSound1");
		Sound("ScreamSound");
		trigger = Trigger("ScareTrigger", typeof(Light), typeof(Level3ScareTrigger));
		trigger.GetComponent<Level3ScareTrigger>().tBackCol = Off("TurnBackCollider");
		player = Body("AdvancedPlayer");
		Engine.Frame();
		NextRange(1, 4, scare);
		return trigger.GetComponent<Level3ScareTrigger>();
	}

	/// <summary>
	/// Counts every "play" line except the fountain, which ScareScene started itself, so any scare
	/// sound counts.
	/// </summary>
	static int Scares() { return Engine.Log.FindAll(l => l.StartsWith("play") && l != "play WaterFountain").Count; }

	[Fact]
	public void TheScareTriggerScaresOnce()
	{
		Level3ScareTrigger scare = ScareScene(3);
		// The scream stops the fountain, shows the turn back collider and sets vignetting to 4;
		// after 1.1 s vignetting is 0, the overlay is off and the field of view is back to 60.
		Enter(player);
		Assert.False(GameObject.Find("WaterFountain").audio.isPlaying);
		Assert.True(scare.tBackCol.active);
		Assert.Contains("play ScreamSound", Engine.Log);
		Assert.Equal(4, cam.GetComponent<Vignetting>().intensity);

		Engine.Run(1.1f);
		Assert.Equal(0, cam.GetComponent<Vignetting>().intensity);
		Assert.False(cam.GetComponent<ScreenOverlay>().enabled);
		Assert.Equal(60, cam.camera.fieldOfView);

		// Leaving, re-entering and waiting 8 s must add no second scare sound.
		Leave(player);
		Enter(player);
		Engine.Run(8);
		Assert.Equal(1, Scares());
	}

	[Fact]
	public void TheLightScareDeactivatesTheTriggersOwnObject()
	{
		Level3ScareTrigger scare = ScareScene(1);
		Enter(player);
		Assert.Contains("play LightExplodeSound", Engine.Log);
		// The light scare switches off the trigger's own object; after re-entry the scare count
		// stays 1 and canInteract is false.
		Assert.False(trigger.active);

		Engine.Run(3);
		Leave(player);
		Enter(player);
		Assert.Equal(1, Scares());
		Assert.False(scare.canInteract);
	}

	[Fact]
	public void TheStressScareShakesSevenSecondsAndReentryMeanwhileScaresNoMore()
	{
		Level3ScareTrigger scare = ScareScene(2);
		Enter(player);
		Assert.Contains("play StressSound1", Engine.Log);
		Assert.InRange(cam.camera.fieldOfView, 60, 89);

		Leave(player);
		// Reseeding to the stress scare before re-entry means a second stress sound would show in
		// the count if re-entry were not blocked.
		NextRange(1, 4, 2);
		Enter(player);
		Assert.Equal(1, Count("play StressSound1"));

		// After 7.1 s the blur size, iterations and downsample are all 0 and the field of view is
		// back to 60.
		Engine.Run(7.1f);
		Blur blur = cam.GetComponent<Blur>();
		Assert.Equal(0, blur.blurSize + blur.blurIterations + blur.downsample);
		Assert.Equal(60, cam.camera.fieldOfView);
		Assert.False(scare.canInteract);
	}

	[Fact]
	public void ReachingTheCarHandsOverToTheEndingCamera()
	{
		Engine.Reset();
		cam = Off("EndCam");
		player = Body("AdvancedPlayer");
		// The car trigger is given only endCam, yet entry must still deactivate the player.
		Trigger("Car", typeof(lvl5_CarInteract)).GetComponent<lvl5_CarInteract>().endCam = cam;
		Engine.Frame();

		Enter(player);
		Assert.True(cam.active);
		Assert.False(player.active);
	}

	[Fact]
	public void PrologueEndLoadsLvl0WhenItsSoundEnds()
	{
		Engine.Reset();
		// The test starts the clip itself; the lvl0 load comes once the 3 s clip has finished.
		GameObject end = Scene.Add("End", typeof(AudioSource), typeof(lvl0a_end));
		end.audio.clip = Scene.Clip("outro", 3);
		end.audio.Play();
		Engine.Run(2.9f);
		Assert.DoesNotContain("load level lvl0", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("load level lvl0", Engine.Log);
	}

	/// <summary>
	/// Builds the lvl0 radio building: a 10 s radio, an objective notifier, music, a disabled
	/// creature and a tagged player. loseEffect adds a disabled SceneLoseEffect that the sequence
	/// later enables. The fixture ends by entering the trigger, so the sequence has already begun
	/// when it returns.
	/// </summary>
	lvl0_TurnBackAudio TurnBackScene(bool loseEffect)
	{
		Engine.Reset();
		radio = Sound("Radio", 10);
		Scene.Add("ObjectiveNotificator", typeof(NewObjectiveLvl0)).GetComponent<NewObjectiveLvl0>().newObjectiveSound = Scene.Clip("objective");
		music = Scene.Add("SummerBackMusic");
		slender = Off("Slenderman");
		player = Body("AdvancedPlayer", "Player");
		trigger = Trigger("RadioBuilding", typeof(lvl0_TurnBackAudio));
		if (loseEffect) trigger.AddComponent<SceneLoseEffect>().enabled = false;
		lvl0_TurnBackAudio turn = trigger.GetComponent<lvl0_TurnBackAudio>();
		turn.radioObj = radio;
		turn.playerObject = player;
		turn.slendermanObject = slender;
		Engine.Frame();
		Enter(player);
		return turn;
	}

	[Fact]
	public void TheRadioRunsThenTheCreatureShowsAndTheLevelMovesOnToLvl1()
	{
		TurnBackScene(true);
		Assert.Contains("play Radio", Engine.Log);
		Assert.Contains("play objective", Engine.Log);
		Assert.True(Scene.Shows("Wait for the radio signal before leaving"));

		// Timeline from entry: the radio runs 10 s, then the creature shows and the music goes
		// off. Five seconds later the creature is hidden, the player is at (200, 8, 200), loading
		// shows and SceneLoseEffect is enabled. Five seconds after that comes exactly one lvl1
		// load.
		Engine.Run(9.9f);
		Assert.False(slender.active);
		Engine.Run(0.2f);
		Assert.True(slender.active);
		Assert.False(music.active);

		Engine.Run(4.8f);
		Assert.True(slender.active);
		Engine.Run(0.2f);
		Assert.False(slender.active);
		Assert.Equal(new Vector3(200, 8, 200), player.transform.position);
		Assert.True(Scene.Shows("loading..."));
		Assert.True(trigger.GetComponent<SceneLoseEffect>().enabled);

		Engine.Run(4.8f);
		Assert.DoesNotContain("load level lvl1", Engine.Log);
		Engine.Run(0.2f);
		Assert.Contains("load level lvl1", Engine.Log);
		Engine.Run(1);
		Assert.Equal(1, Count("load level lvl1"));
	}

	[Fact]
	public void ReenteringWhileTheRadioPlaysDoesNotRestartIt()
	{
		TurnBackScene(true);
		// Re-entering while the radio plays must not replay the radio or the objective sound.
		Leave(player);
		Enter(player);
		Assert.Equal(1, Count("play Radio"));
		Assert.Equal(1, Count("play objective"));
	}

	[Fact]
	public void WithoutSceneLoseEffectTheLoadNeverComes()
	{
		TurnBackScene(false);
		Engine.Run(25);
		Assert.Contains(Engine.Log, l => l.StartsWith("exception NullReferenceException"));
		Assert.DoesNotContain("load level lvl1", Engine.Log);
	}

	[Fact]
	public void TeleportSwapsTheWaterAndPlayerForTheNextPartWithItsSounds()
	{
		Engine.Reset();
		GameObject water = Scene.Add("Daylight Water");
		GameObject next = Off("NextPart");
		Sound("ScreamSound2");
		Sound("Amb2");
		player = Body("AdvancedPlayer");
		Trigger("Teleport", typeof(TeleportScript)).GetComponent<TeleportScript>().GameobjectToActive = next;
		Engine.Frame();

		// Entry destroys the water and the player, which Unity's overloaded == null reports as
		// null, activates NextPart and plays both sounds.
		Enter(player);
		Assert.True(water == null);
		Assert.True(player == null);
		Assert.True(next.active);
		Assert.Contains("play ScreamSound2", Engine.Log);
		Assert.Contains("play Amb2", Engine.Log);
	}

	[Fact]
	public void MusicStartsOnceWhileThePlayerStaysInside()
	{
		Engine.Reset();
		music = Sound("BackMusic", 100);
		player = Body("lvlPlayer");
		Trigger("MusicZone", typeof(MusicStarter)).GetComponent<MusicStarter>().BackMusic = music;
		Engine.Frame();

		// Staying inside for a second must log one play, and the 100 s clip must still be playing.
		Enter(player);
		Engine.Run(1);
		Assert.Equal(1, Count("play BackMusic"));
		Assert.True(music.audio.isPlaying);
	}

	/// <summary>
	/// The ambient light starts at 0.2 as the reference for the intensity checks; two separate
	/// materials let Assert.Same tell the dusk skybox from the night one.
	/// </summary>
	ChangeWeather WeatherScene()
	{
		Engine.Reset();
		GameObject sun = Scene.Add("AmbientLight", typeof(Light));
		sun.light.intensity = 0.2f;
		player = Body("lvlPlayer");
		ChangeWeather weather = Trigger("Weather", typeof(ChangeWeather)).GetComponent<ChangeWeather>();
		weather.skyboxTex1 = new Material();
		weather.skyboxTex2 = new Material();
		weather.myAmbientLight = sun;
		Engine.Frame();
		return weather;
	}

	[Fact]
	public void WeatherTurnsToDuskInsideAndToNightAfterLeaving()
	{
		ChangeWeather weather = WeatherScene();
		Light sun = weather.myAmbientLight.light;
		// Inside, skybox 1 is set and the intensity falls below 0.2; after leaving, skybox 2 is
		// set and the intensity falls further below the dusk value.
		Enter(player);
		Engine.Run(0.2f);
		Assert.Same(weather.skyboxTex1, RenderSettings.skybox);
		Assert.True(sun.intensity < 0.2f);

		Leave(player);
		float dusk = sun.intensity;
		Engine.Run(0.2f);
		Assert.Same(weather.skyboxTex2, RenderSettings.skybox);
		Assert.True(sun.intensity < dusk);
	}

	[Fact]
	public void DuskStopsAtItsFloorWhileNightSinksBelowZeroAndStays()
	{
		ChangeWeather weather = WeatherScene();
		Light sun = weather.myAmbientLight.light;
		Enter(player);
		// Dusk settles near 0.15 (checked as 0.148 to 0.1501), while night keeps sinking below 0;
		// re-entering after night keeps isNight and the night skybox.
		Engine.Run(2);
		Assert.InRange(sun.intensity, 0.148f, 0.1501f);

		Leave(player);
		Engine.Run(3);
		Assert.True(sun.intensity < 0);

		Enter(player);
		Assert.True(weather.isNight);
		Assert.Same(weather.skyboxTex2, RenderSettings.skybox);
	}

	[Fact]
	public void BarriersPlayTheirOwnOpeningOncePerRequest()
	{
		Engine.Reset();
		// Each barrier holds both clips: left must play Opening1 and right Opening2, once each,
		// and nothing may play before canOpenBarrier is set.
		OpenBarrier left = Barrier("BarrierLeft");
		left.isLeftBarrier = true;
		OpenBarrier right = Barrier("BarrierRight");
		right.isRightBarrier = true;
		Engine.Frame();
		Assert.Empty(Engine.Log);

		left.canOpenBarrier = right.canOpenBarrier = true;
		Engine.Run(0.5f);
		Assert.Equal(new[] { "animation BarrierLvl2Opening1", "animation BarrierLvl2Opening2" }, Engine.Log);
	}

	static OpenBarrier Barrier(string name)
	{
		GameObject go = Scene.Add(name, typeof(Animation), typeof(OpenBarrier));
		go.animation.AddClip("BarrierLvl2Opening1", 2);
		go.animation.AddClip("BarrierLvl2Opening2", 2);
		return go.GetComponent<OpenBarrier>();
	}

	[Fact]
	public void TheJeepDrivesNineUnitsASecondAlongX()
	{
		Engine.Reset();
		GameObject jeep = Scene.Add("Jeep");
		jeep.transform.position = new Vector3(1, 2, 3);
		Scene.Add("Motor", typeof(jeepMotor)).GetComponent<jeepMotor>().myJeepObject = jeep;
		// Starting at x = 1, one second at 9 units per second ends at x = 10 (to 3 decimals); y
		// and z stay unchanged.
		Engine.Run(1);
		Assert.Equal(10, jeep.transform.position.x, 3);
		Assert.Equal(2, jeep.transform.position.y);
		Assert.Equal(3, jeep.transform.position.z);
	}

	[Fact]
	public void TriggersIgnoreCollidersThatAreNotTheirPlayerButTheLvl2ExitTakesAny()
	{
		Engine.Reset();
		cam = Off("EndCam", typeof(AudioSource));
		cam.audio.clip = Scene.Clip("ending");
		player = Scene.Add("Player");
		LevelController level = player.AddComponent<LevelController>();
		level.enabled = false;
		At(0, Trigger("Shelter", typeof(lvl1_woodShelter))).GetComponent<lvl1_woodShelter>().playerObject = player;
		At(5, Trigger("End3", typeof(lvl3_end))).GetComponent<lvl3_end>().myEndingCam = cam;
		At(10, Trigger("Car", typeof(lvl5_CarInteract))).GetComponent<lvl5_CarInteract>().endCam = cam;
		At(15, Trigger("Teleport", typeof(TeleportScript))).GetComponent<TeleportScript>().GameobjectToActive = cam;
		At(20, Trigger("MusicZone", typeof(MusicStarter))).GetComponent<MusicStarter>().BackMusic = Sound("BackMusic");
		ChangeWeather weather = At(25, Trigger("Weather", typeof(ChangeWeather))).GetComponent<ChangeWeather>();
		At(30, Trigger("Scare", typeof(Light), typeof(Level3ScareTrigger)));
		At(35, Trigger("Building", typeof(lvl0_TurnBackAudio))).GetComponent<lvl0_TurnBackAudio>().radioObj = Sound("Radio");
		lvl2_end exit = At(40, Trigger("Exit", typeof(lvl2_end))).GetComponent<lvl2_end>();
		exit.endingcam = cam;
		exit.myPlayer = player;
		// After Enter the stranger's box, 100 wide along x and centred at the origin, spans -50 to
		// 50 and overlaps every trigger placed at x 0 to 40. Only the lvl2 exit reacts: the log
		// holds just "play ending", isSafe and isCrepuscule stay false and the stranger stays
		// active.
		GameObject stranger = Body("Stranger");
		stranger.GetComponent<BoxCollider>().size = new Vector3(100, 1, 1);
		Engine.Frame();

		Enter(stranger);
		Engine.Run(2);
		Assert.Equal(new[] { "play ending" }, Engine.Log);
		Assert.False(level.isSafe);
		Assert.False(weather.isCrepuscule);
		Assert.True(stranger.active);
	}

	/// <summary>
	/// Places the object at x on the x axis and returns it so the call can wrap Trigger.
	/// </summary>
	static GameObject At(float x, GameObject go)
	{
		go.transform.position = new Vector3(x, 0, 0);
		return go;
	}
}
