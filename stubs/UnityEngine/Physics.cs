// Stand-in for the Unity engine's 2D physics. There is no simulation: each frame a Rigidbody2D moves by its
// velocity (no gravity, no collisions). Colliders are axis-aligned boxes for the overlap queries that the
// scripts make; trigger and collision messages are delivered by the host, by name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public float gravityScale { get; set; } = 1;
		public RigidbodyType2D bodyType { get; set; }
		public RigidbodyConstraints2D constraints { get; set; }

		/// <summary>
		/// Mass is ignored here: the force is only scaled by the fixed step, whereas Unity's
		/// default force mode first divides it by the body's mass.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime; }

		internal void Move(float dt)
		{
			if (bodyType == RigidbodyType2D.Static) return;
			Vector3 p = transform.position;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) == 0) p.x += velocity.x * dt;
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) == 0) p.y += velocity.y * dt;
			transform.position = p;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		internal virtual Vector2 boxSize { get { return new Vector2(1, 1); } }

		internal static bool Overlap(Vector2 c1, Vector2 s1, Vector2 c2, Vector2 s2)
		{
			return Mathf.Abs(c1.x - c2.x) <= (s1.x + s2.x) / 2 && Mathf.Abs(c1.y - c2.y) <= (s1.y + s2.y) / 2;
		}

		internal Vector2 worldSize
		{
			get
			{
				Vector2 s = boxSize;
				for (Transform t = transform; t != null; t = t.parent)
					s = new Vector2(s.x * Mathf.Abs(t.localScale.x), s.y * Mathf.Abs(t.localScale.y));
				return s;
			}
		}

		internal static IEnumerable<Collider2D> InLayers(int layerMask)
		{
			return Host.FindAll(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);
		}

		public bool IsTouchingLayers(int layerMask)
		{
			return InLayers(layerMask).Any(c => c.gameObject != gameObject && Overlap(transform.position, worldSize, c.transform.position, c.worldSize));
		}

		public bool OverlapPoint(Vector2 point) { return Overlap(transform.position, worldSize, point, Vector2.zero); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);

		internal override Vector2 boxSize { get { return size; } }
	}

	public class TargetJoint2D : Behaviour
	{
	}

	public class Collision2D
	{
		public Collision2D(Collider2D other) { collider = other; }

		public Collider2D collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public static class Physics2D
	{
		public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

		/// <summary>
		/// The angle is ignored, so the box stays axis-aligned, unlike Unity, which rotates it by
		/// that many degrees.
		/// </summary>
		public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
		{
			return Collider2D.InLayers(layerMask).Where(c => Collider2D.Overlap(point, size, c.transform.position, c.worldSize)).ToArray();
		}
	}
}
