using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part for the game's first scene, the main menu: its objects as the menu scripts
/// look them up, with blank placeholders for the missing art and sound.
/// </summary>
public static class MainMenuScene
{
	/// <summary>
	/// Builds "Main Camera", "InputManager" and "_GameJoltAPIManager"; returns the camera.
	/// </summary>
	public static GameObject Build()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<Vignetting>();
		camera.AddComponent<AudioSource>();
		MainMenuWithLoadingLogos menu = camera.AddComponent<MainMenuWithLoadingLogos>();
		camera.AddComponent<Keybindings>();
		foreach (FieldInfo field in typeof(MainMenuWithLoadingLogos).GetFields())
		{
			if (field.FieldType == typeof(Texture))
			{
				Texture2D placeholder = new Texture2D(256, 256);
				placeholder.name = field.Name;
				field.SetValue(menu, placeholder);
			}
		}
		menu.menuBackMusic = new AudioClip("menuBackMusic", 120);
		menu.extraAudio01 = new AudioClip("extraAudio01", 60);
		// The scene's audio source starts the looping menu music when the scene loads.
		camera.audio.clip = menu.menuBackMusic;
		camera.audio.loop = true;
		camera.audio.Play();

		new GameObject("InputManager").AddComponent<myInputs>();
		new GameObject("_GameJoltAPIManager").AddComponent<GameJoltAPIManager>();
		return camera;
	}
}
