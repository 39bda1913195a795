/*
 * Each level controller type is checked for what its Start reads and writes and for its pause
 * menu, all on one scene built by Level. Settings are seeded in PlayerPrefs before the first frame
 * and compared afterwards. Menus are driven by Press, which clicks the centre of a drawn button.
 * The camera is kept in the static cam field so tests can read its effect components after a
 * frame, and fields are set by name through reflection, so one builder serves controllers that
 * lack some of those fields.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelControllerTests
{
	/// <summary>
	/// Camera built by the latest Level call; it holds the effect components.
	/// </summary>
	static GameObject cam;

	/// <summary>
	/// What a level controller's Start looks up, with the controller on "Player" and the effects
	/// (all three unless named) on myFPSCam.
	/// </summary>
	static MonoBehaviour Level(Type type, params Type[] effects)
	{
		// Effects named by the caller replace the default three, so a test can leave one out.
		cam = Scene.Add("FPSCam", effects.Length > 0 ? effects : new[] { typeof(CameraMotionBlur), typeof(SunShafts), typeof(Bloom) });
		Scene.Inputs();
		Scene.GameJolt();
		Scene.Add("ObjectiveNotificator", typeof(NewObjectiveLvl0));
		GameObject player = Scene.Add("Player");
		// Only LevelController gets a MusicManager, added before the controller and given a single
		// clip.
		if (type == typeof(LevelController)) player.AddComponent<MusicManager>().musicClips = new[] { Scene.Clip("music") };
		MonoBehaviour level = (MonoBehaviour)player.AddComponent(type);
		Set(level, "myFPSCam", cam);
		Set(level, "myKeyObject", Inactive("Key"));
		// Ten inactive pages; the level 1 test expects eight of them to be switched on.
		Set(level, "pages", Enumerable.Range(0, 10).Select(i => Inactive("Page")).ToArray());
		return level;
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Type.GetField(string) finds only public fields, and ?. turns an absent field into a no-op,
	/// so a misspelt or missing field is skipped without an error.
	/// </summary>
	static void Set(object o, string field, object value) { o.GetType().GetField(field)?.SetValue(o, value); }

	/// <summary>
	/// Clicks the nth button showing text in the last pass and runs the frame that takes it.
	/// </summary>
	static void Press(string text, int n = 0)
	{
		// ElementAt throws when fewer than n + 1 matching buttons were drawn, which makes the test
		// fail at the press.
		DrawnControl b = Engine.Drawn.Where(d => d.kind == "Button" && d.text == text).ElementAt(n);
		Engine.Click(b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
		Engine.Frame();
	}

	static void NoException() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception")); }

	[Theory]
	[InlineData(typeof(LevelController), "lvl1", "LvlAloneUnlock")]
	[InlineData(typeof(LevelController2), "lvl0", null)]
	[InlineData(typeof(Level2), "lvl2", "LvlTheInvestigatorUnlock")]
	[InlineData(typeof(Level3Controller), "lvl3", "LvlSewersUnlock")]
	[InlineData(typeof(Level4), "lvl4", "lvlHomeUnlock")]
	[InlineData(typeof(Level5Manager), "lvl5", "LvlAwayUnlock")]
	[InlineData(typeof(lvl0a), "lvl0a", "LvlPrologueUnlock")]
	[InlineData(typeof(LevelFourController), "lvl0a", "LvlPrologueUnlock")]
	public void StartRecordsTheLevelAndAppliesTheSavedSettings(Type type, string lvl, string unlock)
	{
		Engine.Reset();
		PlayerPrefs.SetFloat("Volume", 0.4f);
		PlayerPrefs.SetString("Quality", "fast");
		PlayerPrefs.SetString("ScreenResolution", "1024x768");
		PlayerPrefs.SetString("ActiveMotionBlur", "false");
		PlayerPrefs.SetString("ActiveBloom", "off");
		// SunShafts is switched off by hand before the first frame. With no ActiveSunShafts key
		// stored it is expected back on, while "false" for motion blur and "off" for bloom both
		// leave those effects off.
		Level(type);
		cam.GetComponent<SunShafts>().enabled = false;
		Engine.Frame();

		Assert.Equal(lvl, PlayerPrefs.GetString("lastLvl"));
		if (unlock != null) Assert.Equal("true", PlayerPrefs.GetString(unlock));
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.Equal((1024, 768), (Screen.width, Screen.height));
		Assert.False(cam.GetComponent<CameraMotionBlur>().enabled);
		Assert.True(cam.GetComponent<SunShafts>().enabled);
		Assert.False(cam.GetComponent<Bloom>().enabled);
		NoException();
	}

	[Theory]
	[InlineData(typeof(LevelController), true)]
	[InlineData(typeof(LevelController2), true)]
	[InlineData(typeof(Level2), true)]
	[InlineData(typeof(Level3Controller), true)]
	[InlineData(typeof(Level4), true)]
	[InlineData(typeof(Level5Manager), true)]
	[InlineData(typeof(lvl0a), false)]
	[InlineData(typeof(LevelFourController), false)]
	public void PauseMenuAndItsOptionPagesWork(Type type, bool pauseKey)
	{
		Engine.Reset();
		PlayerPrefs.SetString("PauseKey", "ESC");
		MonoBehaviour level = Level(type);
		Engine.Frame();
		// Types without a pause binding are opened by setting showPauseMenu and PauseMenu through
		// reflection and then running a frame.
		Action open = () =>
		{
			if (pauseKey) Scene.Tap(KeyCode.Escape);
			else { Set(level, "showPauseMenu", true); Set(level, "PauseMenu", true); Engine.Frame(); }
		};
		if (pauseKey)
		{
			// Escape opens the menu and then closes it, which leaves time running and no Continue
			// button.
			open();
			Scene.Tap(KeyCode.Escape);
			Assert.Equal(1, Time.timeScale);
			Assert.False(Scene.Shows("Continue"));
		}
		open();
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Press("Continue");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Screen.lockCursor);
		Assert.False(Scene.Shows("Continue"));

		open();
		Press("Achievements");
		Press("Login to GameJolt");
		Press("Exit");
		// Only the last three log lines are compared, so anything logged earlier does not matter.
		Assert.Equal(new[] { "trophies window", "login window", "quit" }, Engine.Log.Skip(Engine.Log.Count - 3));

		Press("Options");
		DrawnControl slider = Engine.Drawn.Single(d => d.kind == "Slider");
		// A click a quarter of the way along the only slider stores 0.25 as the volume, so the
		// slider maps its width onto 0 to 1.
		Engine.Click(slider.rect.x + slider.rect.width / 4, slider.rect.y + 5);
		Engine.Frame();
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volume", 1), 3);
		Press("Highest");
		Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
		Assert.Equal("fantastic", PlayerPrefs.GetString("Quality"));
		Press("1366x768");
		Engine.Frame();
		Assert.Equal((1366, 768), (Screen.width, Screen.height));
		Assert.Equal("1366x768", PlayerPrefs.GetString("ScreenResolution"));

		Press("Graphics");
		Engine.Frame();
		Assert.False(Scene.Shows("Sound"));
		// The Graphics page is expected to draw three NO and three YES buttons in the order motion
		// blur, sun shafts, bloom, so index 2 is bloom.
		for (int i = 0; i < 3; i++) Press("NO", i);
		Assert.False(cam.GetComponent<CameraMotionBlur>().enabled || cam.GetComponent<SunShafts>().enabled || cam.GetComponent<Bloom>().enabled);
		Assert.Equal("false false false", string.Join(" ", new[] { "ActiveMotionBlur", "ActiveSunShafts", "ActiveBloom" }.Select(k => PlayerPrefs.GetString(k))));
		Press("YES", 2);
		Assert.True(cam.GetComponent<Bloom>().enabled);
		Assert.Equal("true", PlayerPrefs.GetString("ActiveBloom"));

		// Only LevelController is expected to have a General page; the Keybindings page is visited
		// only where it is drawn.
		if (type == typeof(LevelController)) { Press("General"); Engine.Frame(); }
		if (Scene.Shows("Keybindings")) { Press("Keybindings"); Engine.Frame(); }
		Press("< Back");
		Engine.Frame();
		// Leaving for the main menu must also bring timeScale back to 1 by the next frame.
		Press("Back to main menu");
		Assert.Contains("load level MainMenu", Engine.Log);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		NoException();
	}

	[Fact]
	public void ThePauseKeyIsReadThroughItsBindingAndReopensOnTheMainPage()
	{
		Engine.Reset();
		PlayerPrefs.SetString("PauseKey", "P");
		Level(typeof(LevelController));
		Engine.Frame();
		// With the binding set to P, Escape does nothing.
		Scene.Tap(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);

		Scene.Tap(KeyCode.P);
		Press("Options");
		// The binding changes while the menu is on Options: P is no longer read, K closes the
		// menu, and K again reopens it on the main page.
		PlayerPrefs.SetString("PauseKey", "K");
		Scene.Tap(KeyCode.P);
		Assert.True(Scene.Shows("Sound"));
		Scene.Tap(KeyCode.K);
		Assert.Equal(1, Time.timeScale);
		Scene.Tap(KeyCode.K);
		Assert.True(Scene.Shows("Continue"));
		Assert.False(Scene.Shows("Sound"));

		Press("Options");
		Press("Keybindings");
		Engine.Frame();
		// K also closes the menu from the Keybindings page.
		Scene.Tap(KeyCode.K);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SavedSettingsOutsideTheListsLeaveScreenAndQualityAndMissingOnesTurnEffectsOn()
	{
		Engine.Reset();
		QualitySettings.currentLevel = QualityLevel.Beautiful;
		// "ultra" and "1600x900" match no option, so quality stays Beautiful and the screen stays
		// 1280x720.
		PlayerPrefs.SetString("Quality", "ultra");
		PlayerPrefs.SetString("ScreenResolution", "1600x900");
		Level(typeof(Level4));
		Engine.Frame();
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		Assert.Equal((1280, 720), (Screen.width, Screen.height));

		// After a reset with no settings stored, quality moves from Fastest to Good and all three
		// disabled effects are switched on.
		Engine.Reset();
		QualitySettings.currentLevel = QualityLevel.Fastest;
		Level(typeof(Level5Manager));
		foreach (Behaviour b in new Behaviour[] { cam.GetComponent<CameraMotionBlur>(), cam.GetComponent<SunShafts>(), cam.GetComponent<Bloom>() }) b.enabled = false;
		Engine.Frame();
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Assert.Equal((1280, 720), (Screen.width, Screen.height));
		Assert.True(cam.GetComponent<CameraMotionBlur>().enabled && cam.GetComponent<SunShafts>().enabled && cam.GetComponent<Bloom>().enabled);
	}

	[Fact]
	public void ACameraWithoutAnEffectFailsStartAfterTheProgressIsSaved()
	{
		Engine.Reset();
		// The camera has no Bloom. Start is expected to throw a NullReferenceException after
		// lastLvl and the unlock key are written, but before trophy 36695 is logged.
		Level(typeof(Level2), typeof(CameraMotionBlur), typeof(SunShafts));
		Engine.Frame();
		Assert.Contains(Engine.Log, l => l.StartsWith("exception NullReferenceException"));
		Assert.Equal("lvl2", PlayerPrefs.GetString("lastLvl"));
		Assert.Equal("true", PlayerPrefs.GetString("LvlTheInvestigatorUnlock"));
		Assert.DoesNotContain("trophy 36695", Engine.Log);
	}

	[Fact]
	public void Lvl1PlacesEightPagesAndCollectingThemAllLeadsToTheShelter()
	{
		Engine.Reset();
		PlayerPrefs.SetString("PauseKey", "ESC");
		// With unlockedLetter01 set to "true", Letter01 is expected to be hidden while Audio01 and
		// Letter02 stay shown.
		PlayerPrefs.SetString("unlockedLetter01", "true");
		LevelController level = (LevelController)Level(typeof(LevelController));
		level.extraAudio01 = new GameObject("Audio01");
		level.extraLetter01 = new GameObject("Letter01");
		level.extraLetter02 = new GameObject("Letter02");
		level.woodShelter = Inactive("Shelter");
		level.theEnemy = new GameObject("Enemy");
		level.playerObject = new GameObject("Body");
		level.endingCam = Inactive("EndingCam");
		level.theDeadObj = Inactive("Dead");
		level.newObjectiveSound = Scene.Clip("objective");
		Engine.Frame();
		Assert.Equal(8, level.pages.Count(p => p.active));
		Assert.Equal("Goal - Find the notes (8 remaining)", level.currentObjective);
		Assert.False(level.extraLetter01.active);
		Assert.True(level.extraAudio01.active && level.extraLetter02.active);

		// Each flag is set directly and followed by one frame: collectedall brings the shelter
		// goal and the trophy, isSafe hands over to the ending camera, and isDead shows the dead
		// object.
		level.collectedall = true;
		Engine.Frame();
		Assert.Equal("Goal - Find a shelter near the water tower", level.currentObjective);
		Assert.Contains("play objective", Engine.Log);
		Assert.False(level.GetComponent<MusicManager>().enabled);
		Assert.True(level.woodShelter.active);
		Assert.Contains("trophy 36694", Engine.Log);

		level.isSafe = true;
		Engine.Frame();
		Assert.False(level.theEnemy.active || level.playerObject.active);
		Assert.True(level.endingCam.active);

		level.isDead = true;
		Engine.Frame();
		Assert.True(level.theDeadObj.active);
		// Once the player is dead, Escape stops time but draws no Continue button.
		Scene.Tap(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Scene.Shows("Continue"));
	}

	[Fact]
	public void TrophiesAskedForOnceAreNotAskedForAgain()
	{
		Engine.Reset();
		LevelController level = (LevelController)Level(typeof(LevelController));
		level.woodShelter = Inactive("Shelter");
		Engine.Frame();
		level.collectedall = true;
		Engine.Frame();
		level.collectedall = true;
		Engine.Frame();
		// Setting collectedall a second time does not log the trophy again.
		Assert.Single(Engine.Log, "trophy 36694");
		NoException();

		Engine.Reset();
		// A stored Beginlvl2 keeps trophy 36695 from being logged.
		PlayerPrefs.SetString("Beginlvl2", "true");
		Level(typeof(Level2));
		Engine.Frame();
		Assert.DoesNotContain("trophy 36695", Engine.Log);
	}

	[Fact]
	public void Lvl0ShowsTheKeyAndNotifiesTheFirstGoal()
	{
		Engine.Reset();
		LevelController2 level = (LevelController2)Level(typeof(LevelController2));
		Engine.Frame();
		Assert.True(level.myKeyObject.active);
		Assert.Equal("Goal - Find the key to unlock the radio tower", level.currentObjective);
		Assert.True(Scene.Shows("Find the key to unlock the radio tower"));
	}

	[Fact]
	public void Level2OpensTheFenceAfterTwoGeneratorsAndEndsOnTheThanksScreen()
	{
		Engine.Reset();
		Level2 level = (Level2)Level(typeof(Level2));
		level.fence = new GameObject("Fence");
		level.myBackScreams = Inactive("Screams");
		AudioSource music = Scene.Add("BackMusic", typeof(AudioSource)).audio;
		music.loop = true;
		Engine.Frame();
		Assert.Contains("trophy 36695", Engine.Log);
		// One activated generator keeps the fence up; two remove it, start the screams and stop
		// the music from looping.
		level.generators_activated = 1;
		Engine.Frame();
		Assert.True(level.fence.active);

		level.generators_activated = 2;
		Engine.Frame();
		Assert.False(level.fence.active);
		Assert.True(level.myBackScreams.active);
		Assert.False(music.loop);

		level.isEndLvl = true;
		Engine.Frame();
		Assert.Contains("load level lvlDemoThanks", Engine.Log);
	}

	[Fact]
	public void LevelFourLoadsLvl5After45ScaledSeconds()
	{
		Engine.Reset();
		MonoBehaviour level = Level(typeof(LevelFourController));
		// The 10 s with showPauseMenu set do not count: 40 + 4.8 = 44.8 s falls short of 45, and
		// 0.4 s more gives 45.2, which loads lvl5.
		Engine.Run(40);
		Set(level, "showPauseMenu", true);
		Engine.Run(10);
		Set(level, "showPauseMenu", false);
		Engine.Run(4.8f);
		Assert.DoesNotContain("load level lvl5", Engine.Log);
		Engine.Run(0.4f);
		Assert.Contains("load level lvl5", Engine.Log);
	}
}
