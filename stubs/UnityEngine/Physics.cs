// Stand-in for the Unity engine: colliders as world boxes, CharacterController, Rigidbody, Physics (plain).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return go.rigidbody; } }

		// The collider's shape in local space, before the transform.
		internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }

		// World-space axis-aligned box of the local box through the transform chain.
		public Bounds bounds { get { return WorldBox(transform.position); } }
		internal Bounds WorldBox(Vector3 worldPosition)
		{
			Bounds r = transform.ToWorld(LocalBox());
			r.center += worldPosition - transform.position;
			return r;
		}
		internal bool Live { get { return !destroyed && enabled && go.inScene && go.activeInHierarchy; } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (!Live) return false;
			Bounds b = bounds;
			float d;
			if (!b.IntersectRay(ray, out d) || d > distance) return false;
			hitInfo.distance = d;
			hitInfo.point = ray.GetPoint(d);
			hitInfo.collider = this;
			hitInfo.normal = Physics.BoxNormal(b, hitInfo.point);
			return true;
		}
		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Bounds b = bounds;
			return Vector3.Max(b.min, Vector3.Min(b.max, position));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox() { return new Bounds(center, size); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		/// <summary>
		/// A sphere is handled as its bounding cube, so raycasts, ClosestPointOnBounds and overlap
		/// tests use the cube's corners and faces, unlike Unity, which uses the true sphere.
		/// </summary>
		internal override Bounds LocalBox() { return new Bounds(center, Vector3.one * (2f * radius)); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		internal override Bounds LocalBox() { return Physics.CapsuleBox(center, radius, height, direction); }
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Only the mesh's bounding box is used, unlike Unity, which hits the mesh's triangles.
		/// </summary>
		internal override Bounds LocalBox() { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one); }
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		[NonSerialized] bool grounded;
		[NonSerialized] Vector3 mVelocity;
		[NonSerialized] CollisionFlags flags;
		readonly HashSet<Collider> inside = new HashSet<Collider>();

		internal override Bounds LocalBox() { return Physics.CapsuleBox(center, radius, height, 1); }
		public bool isGrounded { get { return grounded; } }
		public Vector3 velocity { get { return mVelocity; } }

		// Moves the transform (never below y = 0), then sends the trigger and hit messages.
		public CollisionFlags Move(Vector3 motion)
		{
			Transform t = transform;
			Vector3 start = t.position, end = start + motion;
			flags = CollisionFlags.None;
			grounded = false;
			if (end.y <= 0f && motion.y <= 0f)
			{
				end.y = 0f;
				grounded = true;
				flags |= CollisionFlags.Below;
			}
			// The full motion is always applied, and the controller passes through non-trigger
			// colliders; only y = 0 acts as ground. Unity's CharacterController stops and slides
			// against colliders instead.
			t.position = end;
			float dt = Time.deltaTime;
			mVelocity = dt > 0f ? (end - start) / dt : Vector3.zero;
			if (!Live) return flags;

			Bounds from = WorldBox(start), to = WorldBox(end);
			Bounds swept = new Bounds();
			swept.center = (Vector3.Min(from.min, to.min) + Vector3.Max(from.max, to.max)) * 0.5f;
			swept.extents = (Vector3.Max(from.max, to.max) - Vector3.Min(from.min, to.min)) * 0.5f;
			List<Collider> entered = new List<Collider>(), hits = new List<Collider>();
			HashSet<Collider> now = new HashSet<Collider>();
			foreach (Collider c in Physics.All())
			{
				if (c == this || c.transform.IsChildOf(t) || !Physics.Collides(go.layer, c.go.layer)) continue;
				Bounds cb = c.bounds;
				if (c.isTrigger)
				{
					if (to.Intersects(cb)) now.Add(c);
					if (swept.Intersects(cb) && !inside.Contains(c)) entered.Add(c);
				}
				else if (to.Intersects(cb)) hits.Add(c);
			}
			inside.Clear();
			foreach (Collider c in now) inside.Add(c);
			// Only OnTriggerEnter is sent; unlike Unity, OnTriggerStay and OnTriggerExit are never
			// raised.
			foreach (Collider c in entered)
			{
				if (!c.Live || !Live) continue;
				Physics.SendTrigger(c.go, this);
				if (!c.Live || !Live) continue;
				Physics.SendTrigger(go, c);
			}
			foreach (Collider c in hits)
			{
				if (!c.Live || !Live) continue;
				flags |= CollisionFlags.Sides;
				ControllerColliderHit hit = new ControllerColliderHit();
				hit.controller = this;
				hit.collider = c;
				hit.point = c.ClosestPointOnBounds(end);
				hit.normal = Physics.BoxNormal(c.bounds, hit.point);
				hit.moveDirection = motion.normalized;
				hit.moveLength = motion.magnitude;
				foreach (Component s in go.components.ToArray())
					if (s is MonoBehaviour && !s.destroyed) Messages.Send((MonoBehaviour)s, "OnControllerColliderHit", hit);
			}
			return flags;
		}
	}

	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 point, normal, moveDirection;
		public float moveLength;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	// Holds a velocity; nothing is simulated.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		[NonSerialized] bool sleeping;
		public void Sleep() { sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
	}

	public struct LayerMask
	{
		int mMask;
		public int value { get { return mMask; } set { mMask = value; } }
		public static implicit operator int(LayerMask m) { return m.mMask; }
		public static implicit operator LayerMask(int i) { LayerMask m = new LayerMask(); m.mMask = i; return m; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		static readonly bool[,] ignored = new bool[32, 32];

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}
		internal static bool Collides(int a, int b) { return !ignored[a & 31, b & 31]; }
		internal static void Clear() { Array.Clear(ignored, 0, ignored.Length); }

		internal static IEnumerable<Collider> All()
		{
			foreach (Collider col in Engine.Scene<Collider>()) if (col.Live) yield return col;
		}

		internal static Bounds CapsuleBox(Vector3 center, float radius, float height, int direction)
		{
			Vector3 size = Vector3.one * (2f * radius);
			size[direction] = Mathf.Max(height, 2f * radius);
			return new Bounds(center, size);
		}

		internal static Vector3 BoxNormal(Bounds b, Vector3 p)
		{
			Vector3 d = p - b.center, n = Vector3.zero;
			float best = -1f;
			for (int i = 0; i < 3; i++)
			{
				float e = b.extents[i] > 0f ? Mathf.Abs(d[i]) / b.extents[i] : 0f;
				if (e > best) { best = e; n = Vector3.zero; n[i] = Mathf.Sign(d[i]); }
			}
			return n;
		}

		// OnTriggerEnter(other) to every script on go (Unity sends it to disabled scripts too).
		internal static void SendTrigger(GameObject go, Collider other)
		{
			foreach (Component s in go.components.ToArray())
				if (s is MonoBehaviour && !s.destroyed && s.awoken && go.activeInHierarchy) Messages.Send((MonoBehaviour)s, "OnTriggerEnter", other);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		// The nearest box along the ray among colliders whose layer is in layerMask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in All())
			{
				if ((layerMask & (1 << (c.go.layer & 31))) == 0) continue;
				RaycastHit h;
				if (c.Raycast(ray, out h, distance) && (!found || h.distance < hitInfo.distance))
				{
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}
	}
}
