// Stand-in for the game engine's (UnityEngine 4.x) object model: Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and the RequireComponent and AddComponentMenu attributes.
// It keeps the objects of the one scene the host builds; Engine runs their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>
		/// A destroyed object compares equal to null and converts to false.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// A GameObject or Component goes at the end of the frame; null is ignored.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// Clones a GameObject (or the GameObject of a Component) with its components' field values,
		/// placed at position and rotation. A Component original returns the clone's matching component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Object result = clone;
			foreach (Component part in source.components)
			{
				if (part is Transform)
				{
					if (ReferenceEquals(part, component)) result = clone.transform;
					continue;
				}
				Component copy = part.CloneFor(clone);
				clone.components.Add(copy);
				if (ReferenceEquals(part, component)) result = copy;
			}
			foreach (Component copy in clone.components.ToArray())
				if (copy is MonoBehaviour) Engine.SendMessage(copy, "Awake", null);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.owner = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		/// <summary>
		/// Deactivating stops the coroutines of the object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value) Engine.StopCoroutines(this);
		}

		/// <summary>
		/// The first active object with that name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeSelf && !go.destroyed && go.name == name) return go;
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>
		/// Looks a component up by its class name.
		/// </summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// Adds what RequireComponent asks for first, then the component, and sends it Awake.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.requiredComponent) == null) AddComponent(need.requiredComponent);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.SendMessage(c, "Awake", null);
			return c;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		/// <summary>
		/// The object's active state.
		/// </summary>
		public bool active { get { return owner.active; } set { owner.active = value; } }

		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Light light { get { return owner.light; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }
		public GUIText guiText { get { return owner.GetComponent<GUIText>(); } }
		public ParticleEmitter particleEmitter { get { return owner.GetComponent<ParticleEmitter>(); } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		internal virtual Component CloneFor(GameObject target)
		{
			Component copy = (Component)MemberwiseClone();
			copy.owner = target;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the engine resumes it frame by frame.
		/// </summary>
		public object StartCoroutine(IEnumerator routine)
		{
			Engine.Coroutine c = new Engine.Coroutine(this, routine);
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		/// <summary>
		/// Calls the method after time seconds of scaled time, then every repeatRate seconds.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }

		internal override Component CloneFor(GameObject target)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneFor(target);
			copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// Position and rotation in the world; there is no hierarchy, so local and world position are
	/// the same.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		/// <summary>
		/// Turns by Euler angles in degrees about the object's own axes.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		/// <summary>
		/// Turns by angle degrees about a world axis through point, moving the position with it.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type requiredComponent;

		public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
