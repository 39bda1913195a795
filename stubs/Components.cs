// Stand-in for the game engine's (UnityEngine 4.x) assets and built-in components: AudioClip,
// AudioSource, Animation, Light, Camera, Renderer, Material, GUIText, TextMesh, ParticleEmitter,
// Texture and Font. Nothing is drawn or heard: each keeps the state the scripts read and write, and
// plays are written to the engine log.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public readonly float length;

		/// <summary>
		/// Host side: a named clip of length seconds.
		/// </summary>
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>
	/// Plays until the clip's length has passed, unless it loops; playback time stands still while
	/// AudioListener.pause is set. Each play is logged as "play CLIPNAME".
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double remaining;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			remaining = clip.length;
			Engine.Write("play " + clip.name);
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) Engine.Write("play " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null) Engine.Write("play " + clip.name);
		}

		internal void Advance(double seconds)
		{
			if (!playing || loop) return;
			remaining -= seconds;
			if (remaining <= 1e-6) playing = false;
		}
	}

	/// <summary>
	/// Plays named clips that the host adds with a length; each play is logged as "animation NAME".
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, float> clips = new Dictionary<string, float>();
		double remaining;

		/// <summary>
		/// Host side: a clip the object can play, lasting length seconds.
		/// </summary>
		public void AddClip(string name, float length) { clips[name] = length; }

		public bool isPlaying { get { return remaining > 1e-6; } }

		/// <summary>
		/// An unknown name plays nothing.
		/// </summary>
		public bool Play(string animation)
		{
			float length;
			if (!clips.TryGetValue(animation, out length)) return false;
			remaining = length;
			Engine.Write("animation " + animation);
			return true;
		}

		public bool Play(string animation, PlayMode mode) { return Play(animation); }

		internal void Advance(double seconds) { remaining -= seconds; }

		internal override Component CloneFor(GameObject target)
		{
			Animation copy = (Animation)base.CloneFor(target);
			foreach (var pair in clips) copy.clips[pair.Key] = pair.Value;
			return copy;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
		public float spotAngle = 30;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureOffset;

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		/// <summary>
		/// White for "_Color" until set; clear for any other name.
		/// </summary>
		public Color GetColor(string propertyName)
		{
			Color c;
			if (colors.TryGetValue(propertyName, out c)) return c;
			return propertyName == "_Color" ? Color.white : new Color(0, 0, 0, 0);
		}

		internal Material Copy()
		{
			Material copy = new Material();
			foreach (var pair in colors) copy.colors[pair.Key] = pair.Value;
			copy.mainTextureOffset = mainTextureOffset;
			return copy;
		}
	}

	/// <summary>
	/// Each renderer has its own material.
	/// </summary>
	public class Renderer : Component
	{
		Material own = new Material();

		public Material material { get { return own; } set { own = value; } }

		internal override Component CloneFor(GameObject target)
		{
			Renderer copy = (Renderer)base.CloneFor(target);
			copy.own = own.Copy();
			return copy;
		}
	}

	public class GUIText : Behaviour
	{
		Material own = new Material();

		public Material material { get { return own; } set { own = value; } }
	}

	public class TextMesh : Component
	{
		public Color color = Color.white;
	}

	public struct Particle
	{
		public Vector3 position;
		public float energy;
		public Color color;
	}

	public class ParticleEmitter : Component
	{
		Particle[] list = new Particle[0];

		/// <summary>
		/// A copy of the live particles; assigning replaces them.
		/// </summary>
		public Particle[] particles
		{
			get { return (Particle[])list.Clone(); }
			set { list = (Particle[])value.Clone(); }
		}

		public int particleCount { get { return list.Length; } }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}
}
