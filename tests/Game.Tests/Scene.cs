using System;
using UnityEngine;

/// <summary>
/// Small scene-building helpers shared by the tests: objects as a scene would hold them.
/// </summary>
static class Scene
{
	/// <summary>
	/// An active object with the given components, added in order.
	/// </summary>
	public static GameObject Add(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// The "InputManager" object that the scripts look up for key names.
	/// </summary>
	public static myInputs Inputs() { return Add("InputManager", typeof(myInputs)).GetComponent<myInputs>(); }

	/// <summary>
	/// The "_GameJoltAPIManager" object that the scripts look up for trophies.
	/// </summary>
	public static GameJoltAPIManager GameJolt() { return Add("_GameJoltAPIManager", typeof(GameJoltAPIManager)).GetComponent<GameJoltAPIManager>(); }

	public static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	public static Texture Texture(string name)
	{
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	/// <summary>
	/// A key held for one frame and let go.
	/// </summary>
	public static void Tap(KeyCode key)
	{
		Engine.Press(key);
		Engine.Release(key);
		Engine.Frame();
	}

	public static bool Shows(string text) { foreach (DrawnControl d in Engine.Drawn) if (d.text == text) return true; return false; }
}
