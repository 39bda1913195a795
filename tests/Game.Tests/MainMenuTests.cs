/*
 * Drives the main menu scene from MainMenuScene.Build through its logos, menu pages and saved
 * preferences. Build resets the engine, fixes the random seed and lets a test write PlayerPrefs
 * before the scene exists; Menu then runs past both logos so the menu buttons are drawn. Tests act
 * through Click, typed text and Escape taps, then check drawn controls, Engine.Log lines for
 * loads, plays and trophies, and the PlayerPrefs the menu writes.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Parallel arrays: Defaults[i] is the key name a first start writes for Bindings[i], so
	/// "UpKey" gets "W".
	/// </summary>
	static readonly string[] Bindings = { "UpKey", "DownKey", "LeftKey", "RightKey", "RunKey", "OpenCloseKey", "ZoomKey", "PauseKey", "InteractKey" };
	static readonly string[] Defaults = { "W", "S", "A", "D", "LSHIFT", "MMB", "RMB", "ESC", "LMB" };

	static GameObject Build(Action prefs = null)
	{
		Engine.Reset();
		// Seed 1 makes the camera jitter and the hint choice repeatable; prefs runs after the
		// reset and before Build, so the scene reads those values when it starts.
		UnityEngine.Random.seed = 1;
		if (prefs != null) prefs();
		return MainMenuScene.Build();
	}

	static GameObject Menu(Action prefs = null)
	{
		GameObject camera = Build(prefs);
		// 12.2 s covers the two logos of about 6 s each, as the first-start test checks, so the
		// menu is up when this returns.
		Engine.Run(12.2f);
		return camera;
	}

	static void Click(string text)
	{
		// Two frames follow the click before the caller asserts.
		Engine.ClickButton(text);
		Engine.Frame();
		Engine.Frame();
	}

	static int Count(string line) { return Engine.Log.FindAll(l => l == line).Count; }

	/// <summary>
	/// Returns the first drawn control with exactly that text, or null, in which case a caller's
	/// .kind throws.
	/// </summary>
	static DrawnControl Drawn(string text) { foreach (DrawnControl d in Engine.Drawn) if (d.text == text) return d; return null; }

	/// <summary>
	/// Unlock flags are stored as the string "true".
	/// </summary>
	static void Unlock(params string[] keys) { foreach (string key in keys) PlayerPrefs.SetString(key, "true"); }

	[Fact]
	public void FirstStartWritesTheKeyNamesShowsTwoJitteringLogosThenTheMenuAndCountsTheStart()
	{
		GameObject camera = Build();
		Engine.Frame();
		for (int i = 0; i < Bindings.Length; i++) Assert.Equal(Defaults[i], PlayerPrefs.GetString(Bindings[i]));
		Assert.Equal("false", PlayerPrefs.GetString("FirstStart"));
		Assert.True(Scene.Shows("unityLogo"));
		// During the logos the aberration stays in 200..999, the field of view in 60..69, and the
		// cursor is locked.
		Assert.InRange(camera.GetComponent<Vignetting>().chromaticAberration, 200, 999);
		Assert.InRange(camera.camera.fieldOfView, 60, 69);
		Assert.True(Screen.lockCursor);

		// The Unity logo is still up at 5.9 s and the second logo shows past 6.2 s; the menu
		// appears past about 12 s with the cursor unlocked and StartupCount at 1.
		Engine.Run(5.9f);
		Assert.True(Scene.Shows("unityLogo"));
		Engine.Run(0.3f);
		Assert.True(Scene.Shows("BAlogo"));
		Assert.False(Scene.Shows("Start"));

		Engine.Run(6f);
		Assert.True(Scene.Shows("Start"));
		Assert.False(Scene.Shows("BAlogo"));
		Assert.False(Screen.lockCursor);
		Assert.Equal(1, PlayerPrefs.GetInt("StartupCount", 0));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception") || l.StartsWith("trophy"));
	}

	[Fact]
	public void StartLoadsTheLastLevelWhichIsThePrologueOnANewProfile()
	{
		Menu();
		// A new profile already has lastLvl "lvl0a" once the menu is up.
		Assert.Equal("lvl0a", PlayerPrefs.GetString("lastLvl"));
		Click("Start");
		Assert.Contains("load level lvl0a", Engine.Log);
	}

	[Fact]
	public void ChaptersShowsOnlyUnlockedChaptersBackReturnsAndAChapterLoads()
	{
		// Only "Alone" is unlocked, so the prologue label and its image are absent; the Chapters
		// page also hides the main buttons.
		Menu(() => Unlock("LvlAloneUnlock"));
		Click("Chapters");
		Assert.True(Scene.Shows("Alone"));
		Assert.False(Scene.Shows("Prologue"));
		Assert.False(Scene.Shows("lvl0Img"));
		Assert.False(Scene.Shows("Start"));

		Click("< Back");
		Assert.True(Scene.Shows("Start"));

		Click("Chapters");
		Click("lvl1Img");
		Assert.Contains("load level lvl1", Engine.Log);
	}

	[Fact]
	public void OptionsSaveVolumeQualityAndResolutionAndHighestGivesItsTrophyOnce()
	{
		Menu();
		Click("Options");
		Rect slider = new Rect(0, 0, 0, 0);
		foreach (DrawnControl d in Engine.Drawn) if (d.kind == "Slider") slider = d.rect;
		// Clicks a quarter of the way across the slider at half its height, which sets the volume
		// to 0.25 both live and saved.
		Engine.Click(slider.x + slider.width / 4, slider.y + slider.height / 2);
		Engine.Frame();
		Assert.Equal(0.25f, AudioListener.volume, 3);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volume", 1), 3);

		Click("800x600");
		Assert.Equal(800, Screen.width);
		Assert.Equal(600, Screen.height);
		Assert.Equal("800x600", PlayerPrefs.GetString("ScreenResolution"));

		// Clicking Highest twice still logs the trophy only once.
		Click("Highest");
		Click("Highest");
		Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
		Assert.Equal("fantastic", PlayerPrefs.GetString("Quality"));
		Assert.Equal(1, Count("trophy 36699"));
	}

	static void OpenKeybindings()
	{
		Menu();
		Click("Options");
		Click("Keybindings");
	}

	[Fact]
	public void KeybindingsShowsEachBindingSavesAKnownKeyNameOnlyAndEscapeClosesIt()
	{
		OpenKeybindings();
		for (int i = 0; i < Bindings.Length; i++)
		{
			Assert.True(Scene.Shows(Bindings[i]));
			// Each binding's current key is drawn as a TextField that holds the default.
			Assert.Equal("TextField", Drawn(Defaults[i]).kind);
		}

		// After a click on the W field, typing "Z" saves "Z"; "FOO" is not a known key name, so
		// UpKey stays "Z".
		Click("W");
		Engine.Type("Z");
		Engine.Frame();
		Assert.Equal("Z", PlayerPrefs.GetString("UpKey"));

		Engine.Type("FOO");
		Engine.Frame();
		Assert.Equal("Z", PlayerPrefs.GetString("UpKey"));

		Scene.Tap(KeyCode.Escape);
		Assert.False(Scene.Shows("UpKey"));
		Assert.True(Scene.Shows("Start"));
	}

	[Fact]
	public void AchievementsAndLoginOpenTheServiceWindows()
	{
		Menu();
		Click("Achievements");
		Assert.Contains("trophies window", Engine.Log);
		Click("Login to GameJolt");
		Assert.Contains("login window", Engine.Log);
	}

	[Fact]
	public void StatsShowsTheStartDeathPadlockAndFinishCounts()
	{
		Menu(() =>
		{
			PlayerPrefs.SetInt("StartupCount", 4);
			PlayerPrefs.SetInt("KillsCount", 2);
			PlayerPrefs.SetInt("CadenasClicksCount", 7);
			PlayerPrefs.SetInt("FinishCount", 1);
		});
		Click("Stats");
		// StartupCount was 4 and this run adds one, so the page says 5.
		Assert.True(Scene.Shows("You started the game 5 times."));
		Assert.True(Scene.Shows("You died 2 times."));
		Assert.True(Scene.Shows("You clicked 7 times the padlock in lvl2."));
		Assert.True(Scene.Shows("You Finished the game 1 times."));
	}

	[Fact]
	public void ExtrasShowsUnlockedOnesPlaysAudioCoversWithALetterAndBackBringsTheMusicBack()
	{
		GameObject camera = Menu(() => Unlock("unlockedAudio01", "unlockedLetter01"));
		Click("Extras");
		Assert.True(Scene.Shows("Audio 01"));
		Assert.True(Scene.Shows("Lettre 01"));
		Assert.False(Scene.Shows("Lettre 02"));

		Click("Audio 01");
		Assert.Contains("play extraAudio01", Engine.Log);
		// Playing an extra swaps the camera's clip; Back restores menuBackMusic looping, which
		// makes two plays of it in the log.
		Assert.Equal("extraAudio01", camera.audio.clip.name);

		Click("Lettre 01");
		Assert.Equal(new Rect(0, 0, 1280, 720), Drawn("extraLetter01").rect);

		Click("< Back");
		Assert.Equal(2, Count("play menuBackMusic"));
		Assert.Equal("menuBackMusic", camera.audio.clip.name);
		Assert.True(camera.audio.loop && camera.audio.isPlaying);
		Assert.False(Scene.Shows("extraLetter01"));
		Assert.True(Scene.Shows("Start"));
	}

	[Fact]
	public void ExitQuits()
	{
		Menu();
		Click("Exit");
		Assert.Contains("quit", Engine.Log);
	}

	[Fact]
	public void KeyNamesAreWrittenOnlyOnTheFirstStart()
	{
		Build(() =>
		{
			PlayerPrefs.SetString("FirstStart", "false");
			PlayerPrefs.SetString("UpKey", "Z");
		});
		Engine.Frame();
		// With FirstStart already "false", UpKey keeps "Z" and DownKey is never written.
		Assert.Equal("Z", PlayerPrefs.GetString("UpKey"));
		Assert.False(PlayerPrefs.HasKey("DownKey"));
	}

	[Fact]
	public void StartupTrophyComesOnTheTwentiethStartOnly()
	{
		// 19 becomes 20 and logs the trophy; a run starting from 20 reaches 21 and logs none.
		Menu(() => PlayerPrefs.SetInt("StartupCount", 19));
		Assert.Equal(20, PlayerPrefs.GetInt("StartupCount", 0));
		Assert.Contains("trophy 36697", Engine.Log);

		Menu(() => PlayerPrefs.SetInt("StartupCount", 20));
		Assert.DoesNotContain("trophy 36697", Engine.Log);
	}

	/// <summary>
	/// Sets every value the two multi-condition trophies read; tests then clear one of them or add
	/// the once-only flags.
	/// </summary>
	static void AllTrophyConditions()
	{
		PlayerPrefs.SetInt("StartupCount", 25);
		PlayerPrefs.SetInt("KillsCount", 1);
		PlayerPrefs.SetInt("CadenasClicksCount", 10);
		PlayerPrefs.SetInt("FinishCount", 1);
		Unlock("Collected8pages", "Beginlvl2", "LvlSecretUnlock", "SetHighConfig", "unlockedAudio01", "unlockedLetter01", "unlockedLetter02");
	}

	[Fact]
	public void OnceOnlyTrophiesAreNotAskedForAgainOnTheNextRun()
	{
		Menu(AllTrophyConditions);
		Assert.Contains("trophy 36698", Engine.Log);
		Assert.Contains("trophy 36702", Engine.Log);
		// Once granted, GetAllExtras and GetAllTrophies are saved as "true"; with both set
		// beforehand, the next run logs no trophy, even when Highest is clicked.
		Assert.Equal("true", PlayerPrefs.GetString("GetAllExtras"));
		Assert.Equal("true", PlayerPrefs.GetString("GetAllTrophies"));

		Menu(() => { AllTrophyConditions(); Unlock("GetAllExtras", "GetAllTrophies"); });
		Click("Options");
		Click("Highest");
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("trophy"));
	}

	[Fact]
	public void AllTrophiesNeedsEveryCondition()
	{
		// FinishCount 0 blocks trophy 36702, while 36698 still comes.
		Menu(() => { AllTrophyConditions(); PlayerPrefs.SetInt("FinishCount", 0); });
		Assert.Contains("trophy 36698", Engine.Log);
		Assert.DoesNotContain("trophy 36702", Engine.Log);
	}

	[Fact]
	public void StartRestoresSavedVolumeQualityAndOnlyTheSixListedResolutions()
	{
		Build(() =>
		{
			PlayerPrefs.SetFloat("Volume", 0.4f);
			PlayerPrefs.SetString("Quality", "fast");
			PlayerPrefs.SetString("ScreenResolution", "1366x768");
		});
		Engine.Frame();
		Assert.Equal(0.4f, AudioListener.volume, 3);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.Equal(1366, Screen.width);
		Assert.Equal(768, Screen.height);

		// "ultra" is not a known quality, so the level set before Build stays Beautiful; 640x480
		// is not among the listed sizes, so the screen falls back to 1280x720. With no saved
		// prefs, quality is Good and volume 1.
		Build(() =>
		{
			QualitySettings.currentLevel = QualityLevel.Beautiful;
			PlayerPrefs.SetString("Quality", "ultra");
			PlayerPrefs.SetString("ScreenResolution", "640x480");
		});
		Engine.Frame();
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);

		Build();
		Engine.Frame();
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void QualityButtonsSetAndSaveTheLevelsBehindTheirLabels()
	{
		Menu();
		Click("Options");
		// Labels sit one step off the level names: "Good" sets Simple and "Great" sets Good; each
		// click saves the lower-case level name.
		var cases = new[] {
			("Lowest", QualityLevel.Fastest, "fastest"), ("Low", QualityLevel.Fast, "fast"),
			("Good", QualityLevel.Simple, "simple"), ("Great", QualityLevel.Good, "good"),
			("High", QualityLevel.Beautiful, "beautiful") };
		foreach (var (label, level, saved) in cases)
		{
			Click(label);
			Assert.Equal(level, QualitySettings.currentLevel);
			Assert.Equal(saved, PlayerPrefs.GetString("Quality"));
		}
	}

	[Fact]
	public void EachResolutionButtonSetsFullscreenSizeAndSavesIt()
	{
		Menu();
		Click("Options");
		foreach (string size in new[] { "1024x768", "1280x800", "1280x1024", "1366x768", "1920x1080" })
		{
			Click(size);
			Assert.Equal(size, Screen.width + "x" + Screen.height);
			Assert.Equal(size, PlayerPrefs.GetString("ScreenResolution"));
		}
	}

	[Fact]
	public void EachUnlockedChapterLoadsItsOwnLevel()
	{
		var chapters = new[] {
			("LvlPrologueUnlock", "Prologue", "lvl0Img", "lvl0a"), ("LvlAloneUnlock", "Alone", "lvl1Img", "lvl1"),
			("LvlTheInvestigatorUnlock", "Searching", "lvl2Img", "lvl2"), ("LvlSewersUnlock", "Sewers", "lvl3Img", "lvl3"),
			("lvlHomeUnlock", "Home", "lvl4Img", "lvl4"), ("LvlAwayUnlock", "Away", "lvl5Img", "lvl5") };
		foreach (var (key, label, image, level) in chapters)
		{
			Menu(() => Unlock(key));
			Click("Chapters");
			Assert.True(Scene.Shows(label));
			// Only the one unlocked chapter draws an image whose text starts with "lvl"; clicking
			// it logs one load for that level and shows the loading screen.
			Assert.Single(Engine.Drawn, d => d.text.StartsWith("lvl"));
			Click(image);
			Assert.Equal(new[] { "load level " + level }, Engine.Log.FindAll(l => l.StartsWith("load level")));
			Assert.True(Scene.Shows("loading..."));
			Assert.False(Scene.Shows("Chapters"));
		}
	}

	[Fact]
	public void StartLoadsTheSavedLevelBehindALoadingScreenWithAHint()
	{
		Menu(() => PlayerPrefs.SetString("lastLvl", "lvl3"));
		Click("Start");
		Assert.Contains("load level lvl3", Engine.Log);
		Assert.True(Scene.Shows("loading..."));
		Assert.Contains(Engine.Drawn, d => d.text.StartsWith("Hint: "));
		Assert.False(Scene.Shows("Start"));
		Assert.False(Scene.Shows("logo"));

		// Escape after Start does not bring the menu back from behind the loading screen.
		Scene.Tap(KeyCode.Escape);
		Assert.False(Scene.Shows("Start"));
	}

	[Fact]
	public void EscapeIsIgnoredDuringTheLogos()
	{
		Build();
		// One second into the logos, Escape is ignored and the Unity logo stays up.
		Engine.Run(1f);
		Scene.Tap(KeyCode.Escape);
		Assert.False(Scene.Shows("Start"));
		Assert.True(Scene.Shows("unityLogo"));
	}

	[Fact]
	public void EscapeInExtrasRestartsTheMusicOnlyAfterTheExtraAudio()
	{
		Menu(() => Unlock("unlockedAudio01", "unlockedLetter02"));
		Click("Extras");
		// Closing a letter with Escape does not restart the menu music; closing after playing an
		// extra audio does, which makes the count 2.
		Click("Lettre 02");
		Scene.Tap(KeyCode.Escape);
		Assert.Equal(1, Count("play menuBackMusic"));
		Assert.False(Scene.Shows("extraLetter02"));
		Assert.True(Scene.Shows("Start"));

		Click("Extras");
		Click("Audio 01");
		Scene.Tap(KeyCode.Escape);
		Assert.Equal(2, Count("play menuBackMusic"));
	}

	[Fact]
	public void TheKeybindingsPageReplacesTheOptionsAndSavesTheRowTypedIn()
	{
		Menu();
		Click("Options");
		Assert.False(Scene.Shows("UpKey"));
		Click("Keybindings");
		Assert.False(Scene.Shows("< Back"));
		Assert.False(Scene.Shows("Lowest"));

		// Clicking the LMB field (InteractKey) and typing "RMB" saves it there, while ZoomKey
		// keeps its default "RMB"; lower-case "rmb" shows in the field but is not saved.
		Click("LMB");
		Engine.Type("RMB");
		Engine.Frame();
		Assert.Equal("RMB", PlayerPrefs.GetString("InteractKey"));
		Assert.Equal("RMB", PlayerPrefs.GetString("ZoomKey"));
		Engine.Type("rmb");
		Engine.Frame();
		Assert.Equal("RMB", PlayerPrefs.GetString("InteractKey"));
		Assert.Equal("TextField", Drawn("rmb").kind);
	}

	[Fact]
	public void TheServiceUserIsSavedFromTheFirstFrameOnly()
	{
		Build();
		GameJoltAPIManager service = GameObject.Find("_GameJoltAPIManager").GetComponent<GameJoltAPIManager>();
		// The name and token set before the first frame are saved; changing the name afterwards
		// leaves the saved value unchanged.
		service.userName = "ann";
		service.userToken = "t1";
		Engine.Frame();
		service.userName = "bob";
		Engine.Frame();
		Assert.Equal("ann", PlayerPrefs.GetString("GameJoltUserName"));
		Assert.Equal("t1", PlayerPrefs.GetString("GameJoltUserToken"));
	}

	[Fact]
	public void TheMenuJittersTheCameraMildly()
	{
		// Once the menu is up the jitter is milder: each frame the aberration stays in 50..149 and
		// the field of view in 45..74.
		GameObject camera = Menu();
		for (int i = 0; i < 5; i++)
		{
			Engine.Frame();
			Assert.InRange(camera.GetComponent<Vignetting>().chromaticAberration, 50, 149);
			Assert.InRange(camera.camera.fieldOfView, 45, 74);
		}
	}

	[Fact]
	public void EscapeOnStatsClosesTheStats()
	{
		Menu();
		Click("Stats");
		// Escape on Stats returns to the main buttons and hides the stats lines.
		Scene.Tap(KeyCode.Escape);
		Assert.True(Scene.Shows("Start"));
		Assert.False(Scene.Shows("You died 0 times."));
	}
}
