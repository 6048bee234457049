// Stand-in for UnityEngine.Collider and its shapes (BoxCollider, SphereCollider, CapsuleCollider,
// MeshCollider, CharacterController), RaycastHit and Collision. The shapes are real
// for ray casts and overlaps (see Physics.cs); nothing is simulated. Own code.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Collider m_Collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;

		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
	}

	/// <summary>
	/// Carries only the other collider; Unity's Collision also reports contact points, impulse and
	/// relative velocity.
	/// </summary>
	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collider : Component
	{
		bool m_Enabled = true;
		public bool isTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent(typeof(Rigidbody)) as Rigidbody;
					if (r != null) return r;
				}
				return null;
			}
		}

		public Bounds bounds { get { return WorldBounds(); } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float t; Vector3 n;
			if (!IntersectRay(ray, out t, out n) || t > distance) return false;
			hitInfo.m_Collider = this;
			hitInfo.distance = t;
			hitInfo.point = ray.GetPoint(t);
			hitInfo.normal = n;
			return true;
		}

		// --- shape helpers, in world space ---

		// world scale: the local scales multiplied up the parents
		internal Vector3 WorldScale()
		{
			Vector3 s = Vector3.one;
			for (Transform t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
			return s;
		}

		internal Vector3 LocalToWorld(Vector3 local)
		{
			return transform.position + transform.rotation * Vector3.Scale(WorldScale(), local);
		}

		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }

		// entry distance along the ray (ray.direction is unit length); no hit when the ray starts inside
		internal virtual bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			return false;
		}

		internal virtual Vector3 ClosestPoint(Vector3 point) { return WorldBounds().ClosestPoint(point); }

		// --- shared geometry ---

		internal static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t)
		{
			t = 0f;
			Vector3 oc = o - c;
			float b = Vector3.Dot(oc, d);
			float cc = Vector3.Dot(oc, oc) - r * r;
			if (cc <= 0f) return false;
			float disc = b * b - cc;
			if (disc < 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			return t >= 0f;
		}

		internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float l = Vector3.Dot(ab, ab);
			if (l < 1E-12f) return a;
			return a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
		}

		// ray against an oriented box given by centre, rotation and half extents
		internal static bool RayBox(Ray ray, Vector3 center, Quaternion rotation, Vector3 half, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Quaternion inv = Quaternion.Inverse(rotation);
			Vector3 o = inv * (ray.origin - center), d = inv * ray.direction;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-12f)
				{
					if (o[i] < -half[i] || o[i] > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; s = 1f; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0 || tmin < 0f || tmax < 0f) return false;
			Vector3 n = Vector3.zero;
			n[axis] = sign;
			distance = tmin;
			normal = rotation * n;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		Vector3 HalfWorld()
		{
			Vector3 h = Vector3.Scale(WorldScale(), size * 0.5f);
			return new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
		}

		internal override Bounds WorldBounds()
		{
			Vector3 c = LocalToWorld(center), h = HalfWorld();
			Quaternion r = transform.rotation;
			Vector3 ax = r * new Vector3(h.x, 0f, 0f), ay = r * new Vector3(0f, h.y, 0f), az = r * new Vector3(0f, 0f, h.z);
			Vector3 e = new Vector3(
				Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(c, e * 2f);
		}

		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			return RayBox(ray, LocalToWorld(center), transform.rotation, HalfWorld(), out distance, out normal);
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 c = LocalToWorld(center), h = HalfWorld();
			Quaternion r = transform.rotation;
			Vector3 p = Quaternion.Inverse(r) * (point - c);
			p = new Vector3(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y), Mathf.Clamp(p.z, -h.z, h.z));
			return c + r * p;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		float WorldRadius()
		{
			Vector3 s = WorldScale();
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		internal override Bounds WorldBounds()
		{
			float r = WorldRadius();
			return new Bounds(LocalToWorld(center), new Vector3(r, r, r) * 2f);
		}

		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			normal = Vector3.zero;
			Vector3 c = LocalToWorld(center);
			if (!RaySphere(ray.origin, ray.direction, c, WorldRadius(), out distance)) return false;
			normal = (ray.GetPoint(distance) - c).normalized;
			return true;
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 c = LocalToWorld(center), d = point - c;
			float r = WorldRadius();
			return d.magnitude <= r ? point : c + d.normalized * r;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			Capsule(this, center, radius, height, direction, out a, out b, out r);
		}

		internal static void Capsule(Collider c, Vector3 localCenter, float radius, float height, int dir, out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = c.WorldScale();
			float axisScale = Math.Abs(s[dir]);
			float radial = 0f;
			for (int i = 0; i < 3; i++) if (i != dir) radial = Math.Max(radial, Math.Abs(s[i]));
			r = radius * radial;
			float half = Math.Max(0f, height * axisScale * 0.5f - r);
			Vector3 axis = Vector3.zero;
			axis[dir] = 1f;
			Vector3 wc = c.LocalToWorld(localCenter);
			Vector3 wa = c.transform.rotation * axis;
			a = wc - wa * half;
			b = wc + wa * half;
		}

		internal static Bounds CapsuleBounds(Vector3 a, Vector3 b, float r)
		{
			Bounds bb = new Bounds(a, Vector3.zero);
			bb.Encapsulate(b);
			bb.extents = bb.extents + new Vector3(r, r, r);
			return bb;
		}

		internal static bool RayCapsule(Ray ray, Vector3 a, Vector3 b, float r, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Vector3 o = ray.origin, d = ray.direction;
			if ((o - ClosestOnSegment(a, b, o)).sqrMagnitude <= r * r) return false;
			float best = float.PositiveInfinity;
			float t;
			Vector3 ab = b - a;
			float len = ab.magnitude;
			if (len > 1E-06f)
			{
				Vector3 n = ab / len;
				Vector3 oc = o - a;
				Vector3 dp = d - n * Vector3.Dot(d, n), op = oc - n * Vector3.Dot(oc, n);
				float qa = Vector3.Dot(dp, dp), qb = Vector3.Dot(op, dp), qc = Vector3.Dot(op, op) - r * r;
				if (qa > 1E-12f)
				{
					float disc = qb * qb - qa * qc;
					if (disc >= 0f)
					{
						t = (-qb - (float)Math.Sqrt(disc)) / qa;
						if (t >= 0f)
						{
							float along = Vector3.Dot(oc + d * t, n);
							if (along >= 0f && along <= len) best = t;
						}
					}
				}
			}
			if (RaySphere(o, d, a, r, out t) && t < best) best = t;
			if (RaySphere(o, d, b, r, out t) && t < best) best = t;
			if (float.IsPositiveInfinity(best)) return false;
			distance = best;
			Vector3 p = ray.GetPoint(best);
			normal = (p - ClosestOnSegment(a, b, p)).normalized;
			return true;
		}

		internal static Vector3 ClosestOnCapsule(Vector3 a, Vector3 b, float r, Vector3 point)
		{
			Vector3 c = ClosestOnSegment(a, b, point), d = point - c;
			return d.magnitude <= r ? point : c + d.normalized * r;
		}

		internal override Bounds WorldBounds() { Vector3 a, b; float r; Segment(out a, out b, out r); return CapsuleBounds(a, b, r); }
		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 a, b; float r; Segment(out a, out b, out r);
			return RayCapsule(ray, a, b, r, out distance, out normal);
		}
		internal override Vector3 ClosestPoint(Vector3 point) { Vector3 a, b; float r; Segment(out a, out b, out r); return ClosestOnCapsule(a, b, r, point); }
	}

	// A mesh collider stands as its bounds: the renderer's bounds, else a unit box on the transform.
	public class MeshCollider : Collider
	{
		internal override Bounds WorldBounds()
		{
			Renderer r = GetComponent(typeof(Renderer)) as Renderer;
			if (r != null) return r.bounds;
			Vector3 s = WorldScale();
			return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
		}

		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			Bounds b = WorldBounds();
			return RayBox(ray, b.center, Quaternion.identity, b.extents, out distance, out normal);
		}
	}

	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	// A capsule standing on the Y axis; Move/SimpleMove move the transform and it is always grounded.
	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;


		/// <summary>
		/// The whole motion is applied with no test against other colliders, whereas Unity's
		/// controller stops or slides at colliders in the way and sets the flags from what it
		/// touched.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			return CollisionFlags.Below;
		}

		/// <summary>
		/// Only the horizontal part is used, scaled by Time.deltaTime, and no gravity is added,
		/// whereas Unity's SimpleMove applies gravity and reports whether the controller is
		/// grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime);
			return true;
		}

		void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			CapsuleCollider.Capsule(this, center, radius, height, 1, out a, out b, out r);
		}

		internal override Bounds WorldBounds() { Vector3 a, b; float r; Segment(out a, out b, out r); return CapsuleCollider.CapsuleBounds(a, b, r); }
		internal override bool IntersectRay(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 a, b; float r; Segment(out a, out b, out r);
			return CapsuleCollider.RayCapsule(ray, a, b, r, out distance, out normal);
		}
		internal override Vector3 ClosestPoint(Vector3 point) { Vector3 a, b; float r; Segment(out a, out b, out r); return CapsuleCollider.ClosestOnCapsule(a, b, r, point); }
	}
}
