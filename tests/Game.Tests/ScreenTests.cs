/*
 * Checks the loading, logo, ending, credits and camcorder screens, mostly by watching when each
 * one logs a level load and what it draws along the way. LoadsAt is the shared timing check: it
 * runs the engine to just before an expected moment, asserts the load has not been logged, then
 * runs past that moment and asserts it has. The credits tests share a Credits helper that adds the
 * trophy manager, a sound object holding a ten-second clip, and the credits script with its
 * camera.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	/// <summary>
	/// Adds an object holding one component of type T and returns that component.
	/// </summary>
	static T Add<T>(string name = "Screen") where T : Component { return Scene.Add(name, typeof(T)).GetComponent<T>(); }

	/// <summary>
	/// The load must appear within 0.2 s either side of the given time, counted from when LoadsAt
	/// is called.
	/// </summary>
	static void LoadsAt(string level, float seconds)
	{
		Engine.Run(seconds - 0.2f);
		Assert.DoesNotContain("load level " + level, Engine.Log);
		Engine.Run(0.4f);
		Assert.Contains("load level " + level, Engine.Log);
	}

	[Fact]
	public void LoadingScreenShowsOneOfFourHints()
	{
		HashSet<string> hints = new HashSet<string>();
		// Across 40 seeds the loading screen draws its background, its loading label and the
		// chosen hint.
		for (int seed = 0; seed < 40; seed++)
		{
			Engine.Reset();
			Random.seed = seed;
			loadingScreen screen = Add<loadingScreen>();
			screen.backIMG = Scene.Texture("back");
			Engine.Frame();
			Assert.True(Scene.Shows("back") && Scene.Shows("loading...") && Scene.Shows(screen.tipString));
			hints.Add(screen.tipString);
		}
		// Exactly four different hints turn up across the seeds, and all begin with "Hint: ".
		Assert.Equal(4, hints.Count);
		Assert.All(hints, h => Assert.StartsWith("Hint: ", h));
	}

	[Fact]
	public void LoadingAdviceAppliesSettingsFadesItsTextsAndLoadsTheMenu()
	{
		Engine.Reset();
		// Quality and resolution are read from preferences on the first frame.
		PlayerPrefs.SetString("Quality", "beautiful");
		PlayerPrefs.SetString("ScreenResolution", "800x600");
		TextMesh text = Add<TextMesh>("Text");
		text.color = new Color(1, 1, 1, 0);
		Add<LoadingAdvice>().Texts = new[] { text.gameObject };
		Engine.Frame();
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		Assert.Equal((800, 600), (Screen.width, Screen.height));
		Engine.Run(1);
		Assert.InRange(text.color.a, 0.8f, 1f);
		Engine.Run(4);
		// The alpha keeps rising past 1 to between 1.7 and 1.9 at 5 s, then falls back below 1 by
		// 8 s, and the menu loads at 9 s.
		Assert.InRange(text.color.a, 1.7f, 1.9f);
		Engine.Run(3);
		Assert.InRange(text.color.a, 0.8f, 1f);
		LoadsAt("MainMenu", 1);
	}

	[Fact]
	public void LogoPlaysItsClipJittersTheCameraAndLoadsLvl2()
	{
		Engine.Reset();
		GameObject cam = Scene.Add("Cam", typeof(Camera), typeof(AudioSource), typeof(Vignetting));
		lvlLogo logo = Add<lvlLogo>();
		logo.CamObject = cam;
		// The six-second clip sets how long the logo screen lasts.
		logo.audioClipToPlay = Scene.Clip("intro", 6);
		HashSet<float> fov = new HashSet<float>();
		for (int i = 0; i < 10; i++)
		{
			Engine.Frame();
			fov.Add(cam.camera.fieldOfView);
			Assert.InRange(cam.camera.fieldOfView, 30, 69);
			Assert.InRange(cam.GetComponent<Vignetting>().chromaticAberration, 200, 799);
		}
		Assert.True(fov.Count > 1);
		Assert.Contains("play intro", Engine.Log);
		Assert.True(Screen.lockCursor);
		// Ten frames have already passed, so the load is expected at six seconds minus that time.
		LoadsAt("lvl2", 6 - 10 * Engine.frameTime);
	}

	[Fact]
	public void Lvl4EndingSceneLoadsLvl4b()
	{
		Engine.Reset();
		Add<lvl4EndingScene>();
		Engine.Frame();
		Assert.Contains("load level lvl4b", Engine.Log);
	}

	[Fact]
	public void SaturationFallsWithTimeAndLvl2LoadsAt5s()
	{
		Engine.Reset();
		ColorCorrectionCurves curves = Add<ColorCorrectionCurves>();
		// The changer is added only after ten seconds, so its timing counts from when it is added.
		Engine.Run(10);
		curves.gameObject.AddComponent<ColorSaturationChanger>();
		Engine.Run(1);
		// Saturation is about 4 one second in and near zero at 5 s, when lvl2 loads.
		Assert.InRange(curves.saturation, 3.9f, 4.1f);
		LoadsAt("lvl2", 4);
		Assert.InRange(curves.saturation, -0.3f, 0.1f);
	}

	[Fact]
	public void Lvl0CreditsShowTheirLineWhileThePlayerIsInAndClearAfter6s()
	{
		Engine.Reset();
		GameObject music = Scene.Add("Music", typeof(AudioSource));
		lvl0_credits credits = Scene.Add("Credits", typeof(BoxCollider), typeof(lvl0_credits)).GetComponent<lvl0_credits>();
		credits.GetComponent<BoxCollider>().isTrigger = true;
		credits.backMusicObject = music;
		credits.isDevName = true;
		GameObject player = Scene.Add("Player", typeof(BoxCollider));
		player.tag = "Player";
		// The player starts outside the trigger, so the credits line and music stay off until it
		// moves in.
		player.transform.position = new Vector3(0, 0, 10);
		Engine.Frame();
		Assert.False(music.active);
		Assert.False(Scene.Shows("Corvid Games presents"));

		player.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(Scene.Shows("Corvid Games presents"));
		Assert.True(music.active);
		Engine.Run(5.8f);
		Assert.True(Scene.Shows("Corvid Games presents"));
		Engine.Run(0.4f);
		Assert.False(Scene.Shows("Corvid Games presents"));
		Assert.True(credits.disabledall);
	}

	static GameObject Credits()
	{
		Scene.GameJolt();
		// The credits play this clip from the sound object found by name.
		Scene.Add("genericSound", typeof(AudioSource)).audio.clip = Scene.Clip("credits", 10);
		GameObject cam = new GameObject("Cam");
		Add<lvl6_credits>().myCam = cam;
		return cam;
	}

	[Fact]
	public void Lvl6CreditsScrollCountTheFinishUnlockTheSecretLevelAndLoadLvl7()
	{
		Engine.Reset();
		GameObject cam = Credits();
		// At 4.9 s the camera has scrolled to about y = -5 and no trophy has been logged yet.
		Engine.Run(4.9f);
		Assert.InRange(cam.transform.position.y, -5f, -4.8f);
		Assert.DoesNotContain("trophy 36700", Engine.Log);
		Engine.Run(0.2f);
		// At 5 s the finish count is stored and the trophy and clip are logged.
		Assert.Equal(1, PlayerPrefs.GetInt("FinishCount", 0));
		Assert.Contains("trophy 36700", Engine.Log);
		Assert.Contains("play credits", Engine.Log);
		// By 15 s the secret level is unlocked and a second trophy is logged, and lvl7 loads at 20
		// s.
		Engine.Run(10);
		Assert.Equal("true", PlayerPrefs.GetString("LvlSecretUnlock"));
		Assert.Contains("trophy 36703", Engine.Log);
		LoadsAt("lvl7", 5);
	}

	[Fact]
	public void EscapeSkipsTheRollingCreditsOnlyOnTheSecondPress()
	{
		Engine.Reset();
		Credits();
		// Two presses before the credits start rolling show no prompt.
		Engine.Frame();
		Scene.Tap(KeyCode.Escape);
		Scene.Tap(KeyCode.Escape);
		Assert.False(Scene.Shows("Press again 'escape' to skip credits"));
		Engine.Run(5.1f);
		// Once rolling, the first press shows the skip prompt and only the second loads the main
		// menu.
		Scene.Tap(KeyCode.Escape);
		Assert.True(Scene.Shows("Press again 'escape' to skip credits"));
		Assert.DoesNotContain("load level MainMenu", Engine.Log);
		Scene.Tap(KeyCode.Escape);
		Assert.Contains("load level MainMenu", Engine.Log);
	}

	[Fact]
	public void ALaterFinishAsksForNoCreditsTrophy()
	{
		Engine.Reset();
		// A stored finish count of 1 makes this run the second finish.
		PlayerPrefs.SetInt("FinishCount", 1);
		PlayerPrefs.SetString("LvlSecretUnlock", "true");
		Credits();
		Engine.Run(20.3f);
		Assert.Equal(2, PlayerPrefs.GetInt("FinishCount", 0));
		// No trophy entry is logged, yet lvl7 still loads.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("trophy"));
		Assert.Contains("load level lvl7", Engine.Log);
	}

	[Fact]
	public void DemoEndingFreesTheCursorAndItsButtonsOpenLinksLoadTheMenuAndQuit()
	{
		Engine.Reset();
		Screen.lockCursor = true;
		Screen.showCursor = false;
		lvlDemoEnding end = Add<lvlDemoEnding>();
		end.FBtex = Scene.Texture("fb");
		end.TWtex = Scene.Texture("tw");
		end.GGtex = Scene.Texture("gg");
		end.YTBtex = Scene.Texture("ytb");
		Engine.Frame();
		Assert.False(Screen.lockCursor);
		Assert.True(Screen.showCursor);
		// Each button is clicked in its own frame, so each click adds exactly one log entry in
		// order.
		foreach (string button in new[] { "fb", "tw", "gg", "ytb", "Visit our website", "My youtube channel", "Back to main menu", "Exit game" })
		{
			Engine.ClickButton(button);
			Engine.Frame();
		}
		// The comparison strips the open-url prefix and the web host prefix, leaving only each
		// button's target.
		Assert.Equal(new[] { "facebook.com/GreyfenStudio/", "twitter.com/JordanVale/", "plus.google.com/u/0/000000000000000000000",
			"youtube.com/JordanVale/", "greyfenstudio.example/", "youtube.com/JordanVale/", "load level MainMenu", "quit" },
			Engine.Log.Select(l => l.Replace("open url http://", "").Replace("www.", "")));
	}

	[Fact]
	public void CamcorderDrawsItsFrameAndTheRunningTime()
	{
		Engine.Reset();
		LevelController2 level = Add<LevelController2>("Player");
		level.enabled = false;
		CAM_PLAYER hud = Add<CAM_PLAYER>();
		hud.CamBordersTex = Scene.Texture("borders");
		// The time label is read after 62.3 s of running.
		Engine.Run(62.3f);
		Assert.True(Scene.Shows("borders"));
		// The pattern fixes minutes and seconds at 01:02 and allows a small range in the last
		// field.
		Assert.Matches(@"^01:02:0[23]\d$", hud.textTime);
		Assert.True(Scene.Shows(hud.textTime));
		level.showPauseMenu = true;
		Engine.Frame();
		Assert.False(Scene.Shows("borders"));
		level.showPauseMenu = false;
		Engine.Frame();
		Assert.True(Scene.Shows("borders"));
		// Opening the pause menu hides the frame, closing it brings it back, and Tab hides it
		// again.
		Scene.Tap(KeyCode.Tab);
		Assert.False(Scene.Shows("borders"));
	}
}
