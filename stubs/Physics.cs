// Stand-in for the game engine's (UnityEngine 4.x) physics, kept plain: every Collider is an
// axis-aligned box (BoxCollider's center and size, by default a unit cube at the object), with
// trigger messages, Physics.Raycast and a CharacterController that stops on the top of solid boxes.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		internal Vector3 Min { get { return Center - Size / 2; } }
		internal Vector3 Max { get { return Center + Size / 2; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		/// <summary>
		/// Whether a ray from outside the box enters it, and at what distance along the unit direction.
		/// </summary>
		internal bool RayEnters(Vector3 origin, Vector3 direction, out float distance)
		{
			distance = 0;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near <= 0 || near > far) return false;
			distance = near;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Size { get { return size; } }
	}

	/// <summary>
	/// Moves its object; moving down onto a solid box stops on its top and sets isGrounded.
	/// </summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 half = Size / 2;
			float oldBottom = Min.y;
			Vector3 position = transform.position + motion;
			isGrounded = false;
			if (motion.y < 0)
				foreach (GameObject go in Engine.objects)
					if (go.activeSelf && !go.destroyed && !ReferenceEquals(go, gameObject))
						foreach (Component c in go.components)
						{
							Collider box = c as Collider;
							if (box == null || box.isTrigger) continue;
							float top = box.Max.y;
							bool over = position.x - half.x < box.Max.x && box.Min.x < position.x + half.x
								&& position.z - half.z < box.Max.z && box.Min.z < position.z + half.z;
							if (over && oldBottom >= top - 1e-4f && position.y - half.y <= top)
							{
								position.y = top + half.y;
								isGrounded = true;
							}
						}
			transform.position = position;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest box the ray enters; boxes that hold the origin are skipped.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Engine.Raycast(origin, direction, out hitInfo);
		}
	}
}
