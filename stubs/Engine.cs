// Stand-in for the game engine's host loop. Engine is what a host program or a test drives: it
// builds nothing itself, runs the scene's scripts frame by frame (Start, triggers, mouse-over,
// Update, coroutines and invokes, LateUpdate, OnGUI), feeds them input and reports what they did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A control drawn in the last GUI pass: its kind (Label, Box, Button, Texture, Slider,
	/// TextField), its rect, its text or texture name and the GUI.color it was drawn with.
	/// </summary>
	public class DrawnControl
	{
		public string kind;
		public Rect rect;
		public string text;
		public Color color;

		public override string ToString() { return kind + " " + rect + " " + text; }
	}

	public static class Engine
	{
		/// <summary>
		/// The length of one frame in unscaled seconds.
		/// </summary>
		public static float frameTime = 1f / 60f;

		public static readonly List<string> Log = new List<string>();
		static List<DrawnControl> drawn = new List<DrawnControl>();

		/// <summary>
		/// The controls of the last GUI pass.
		/// </summary>
		public static IReadOnlyList<DrawnControl> Drawn { get { return drawn; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static double time;
		internal static double delta;
		internal static int frameCount;
		static string prefs;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject hovered;

		/// <summary>
		/// The file PlayerPrefs.Save writes; setting it reads the values saved there.
		/// </summary>
		public static string prefsFile
		{
			get { return prefs; }
			set { prefs = value; PlayerPrefs.Load(); }
		}

		/// <summary>
		/// Destroys every object and puts the engine back as it starts: no prefs file, time 0,
		/// nothing held, a 1280x720 screen and an empty log.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) MarkDestroyed(go);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			touching.Clear();
			hovered = null;
			prefs = null;
			PlayerPrefs.values.Clear();
			time = 0;
			delta = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Input.Reset();
			GUI.Reset();
			drawn = new List<DrawnControl>();
			Screen.width = 1280;
			Screen.height = 720;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			QualitySettings.currentLevel = QualityLevel.Good;
			RenderSettings.skybox = null;
			Application.loadedLevelName = "";
			Log.Clear();
		}

		/// <summary>
		/// One frame of frameTime unscaled seconds.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Input.BeginFrame();
			delta = frameTime * Time.timeScale;
			time += delta;
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					if (c is AudioSource && !AudioListener.pause) ((AudioSource)c).Advance(frameTime);
					if (c is Animation) ((Animation)c).Advance(delta);
				}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled && b.gameObject.activeSelf)
				{
					b.started = true;
					SendMessage(b, "Start", null);
				}
			Triggers();
			MouseOver();
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && c.readyFrame <= frameCount && time >= c.resumeAt - 1e-6) Step(c);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (time < i.at - 1e-6) continue;
				if (i.rate < 0) invokes.Remove(i); else i.at += i.rate;
				SendMessage(i.owner, i.method, null);
			}
			Broadcast("LateUpdate");
			GuiPass();
			foreach (Object o in destroyQueue.ToArray())
			{
				GameObject go = o as GameObject;
				Component c = o as Component;
				if (go != null) { MarkDestroyed(go); objects.Remove(go); }
				else if (c != null) { c.gameObject.components.Remove(c); c.destroyed = true; }
				else o.destroyed = true;
			}
			destroyQueue.Clear();
		}

		/// <summary>
		/// Runs frames until that many unscaled seconds have passed.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / frameTime - 1e-4);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>
		/// Holds a key or mouse button down from the next frame on.
		/// </summary>
		public static void Press(KeyCode key) { Input.Press(key); }

		/// <summary>
		/// Lets the key go; a key pressed since the last frame is still seen down in the next one.
		/// </summary>
		public static void Release(KeyCode key) { Input.Release(key); }

		/// <summary>
		/// A left click at a GUI point (top-left origin) for the next pass.
		/// </summary>
		public static void Click(float x, float y)
		{
			GUI.pendingClick = new Vector2(x, y);
			Input.Press(KeyCode.Mouse0);
			Input.Release(KeyCode.Mouse0);
		}

		/// <summary>
		/// Clicks the centre of the control showing text in the last pass, a button before any other
		/// kind.
		/// </summary>
		public static void ClickButton(string text)
		{
			DrawnControl found = drawn.Find(d => d.text == text && d.kind == "Button") ?? drawn.Find(d => d.text == text);
			if (found == null) throw new InvalidOperationException("no control shows \"" + text + "\"");
			Click(found.rect.x + found.rect.width / 2, found.rect.y + found.rect.height / 2);
		}

		/// <summary>
		/// The new text of the focused TextField, taken in the next pass.
		/// </summary>
		public static void Type(string text) { GUI.pendingText = text; }

		internal static void Write(string line) { Log.Add(line); }

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			StopCoroutines(go);
			invokes.RemoveAll(i => i.owner.gameObject == null || ReferenceEquals(i.owner.gameObject, go));
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeSelf && !go.destroyed)
					foreach (Component c in go.components)
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>
		/// Whether a script takes the per-frame messages now: started, enabled, on an active object.
		/// </summary>
		static bool Running(MonoBehaviour b) { return b.started && b.enabled && b.gameObject.activeSelf && !b.destroyed; }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Running(b)) SendMessage(b, message, null);
		}

		static void GuiPass()
		{
			GUI.BeginPass();
			foreach (MonoBehaviour b in Behaviours())
				if (Running(b))
				{
					GUI.BeginScript();
					SendMessage(b, "OnGUI", null);
				}
			drawn = GUI.EndPass();
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			var key = (type, name, withArgument);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == (withArgument ? 1 : 0)) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls the named message on a script, with the argument where the method takes one. One
		/// that returns IEnumerator runs as a coroutine. An exception is logged, as the engine does,
		/// and the frame goes on.
		/// </summary>
		internal static void SendMessage(Component target, string name, object argument)
		{
			MethodInfo m = argument != null ? FindMethod(target.GetType(), name, true) : null;
			object[] args = null;
			if (m != null) args = new object[] { argument };
			else m = FindMethod(target.GetType(), name, false);
			if (m == null) return;
			try
			{
				object result = m.Invoke(target, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null) ((MonoBehaviour)target).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				Write("exception " + inner.GetType().Name + ": " + inner.Message);
			}
		}

		// ---- coroutines and invokes ----

		internal class Coroutine
		{
			public readonly MonoBehaviour owner;
			public readonly IEnumerator routine;
			public double resumeAt;
			public int readyFrame;

			public Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		internal static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Write("exception " + e.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more) { coroutines.Remove(c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait != null ? time + wait.seconds : 0;
			c.readyFrame = frameCount + 1;
		}

		internal static void StopCoroutines(GameObject go)
		{
			coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
		}

		// ---- physics ----

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeSelf && !go.destroyed)
					foreach (Component c in go.components)
						if (c is Collider) list.Add((Collider)c);
			return list;
		}

		/// <summary>
		/// Pairs where one box is a trigger get OnTriggerEnter on first overlap, OnTriggerStay while
		/// they overlap and OnTriggerExit when they part, on both objects' scripts.
		/// </summary>
		static void Triggers()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || ReferenceEquals(a.gameObject, b.gameObject)) continue;
					if (!a.Overlaps(b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) SendTrigger(a, b, "OnTriggerEnter");
					SendTrigger(a, b, "OnTriggerStay");
				}
			foreach (var pair in touching)
				if (!now.Contains(pair) && all.Contains(pair.Item1) && all.Contains(pair.Item2))
					SendTrigger(pair.Item1, pair.Item2, "OnTriggerExit");
			touching = now;
		}

		static void SendTrigger(Collider a, Collider b, string message)
		{
			foreach (Component c in a.gameObject.components.ToArray())
				if (c is MonoBehaviour && a.gameObject.activeSelf) SendMessage(c, message, b);
			foreach (Component c in b.gameObject.components.ToArray())
				if (c is MonoBehaviour && b.gameObject.activeSelf) SendMessage(c, message, a);
		}

		/// <summary>
		/// The nearest box a ray enters, skipping boxes that hold its origin.
		/// </summary>
		internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float length = direction.magnitude;
			if (length == 0) return false;
			Vector3 d = direction / length;
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders())
			{
				float enter;
				if (c.RayEnters(origin, d, out enter) && enter < best)
				{
					best = enter;
					hit.distance = enter;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		/// <summary>
		/// Sends OnMouseExit and OnMouseEnter as the object under the main camera's ray changes.
		/// </summary>
		static void MouseOver()
		{
			Camera cam = null;
			foreach (GameObject go in objects)
				if (go.activeSelf && !go.destroyed && go.camera != null && (cam == null || go.tag == "MainCamera" && cam.tag != "MainCamera"))
					cam = go.camera;
			GameObject now = null;
			RaycastHit hit;
			if (cam != null && Raycast(cam.transform.position, cam.transform.TransformDirection(Vector3.forward), out hit))
				now = hit.collider.gameObject;
			if (ReferenceEquals(now, hovered)) return;
			GameObject before = hovered;
			hovered = now;
			if (before != null && before.activeSelf)
				foreach (Component c in before.components.ToArray())
					if (c is MonoBehaviour) SendMessage(c, "OnMouseExit", null);
			if (now != null)
				foreach (Component c in now.components.ToArray())
					if (c is MonoBehaviour) SendMessage(c, "OnMouseEnter", null);
		}
	}
}
