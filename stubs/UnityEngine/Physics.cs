// Stand-in for UnityEngine.Physics: ray casts, line casts and sphere overlaps against the enabled
// colliders of active objects (nearest hit first), layer masks tested against gameObject.layer,
// and trigger enter/exit messages from overlapping bounds. Bodies are not simulated beyond this: a
// loose body at rest stays (as if held by what it lies on); one that a force or a set velocity has
// set moving flies on, under gravity when it uses it, until its path meets a solid collider: there
// it stops, and both get OnCollisionEnter (no bounce). Own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = -1;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static readonly HashSet<long> ignoredPairs = new HashSet<long>();

		static long PairKey(Collider a, Collider b)
		{
			long x = a.GetHashCode(), y = b.GetHashCode();
			if (x > y) { long t = x; x = y; y = t; }
			return (x << 32) ^ (y & 0xffffffffL);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (collider1 == null || collider2 == null) return;
			long k = PairKey(collider1, collider2);
			if (ignore) ignoredPairs.Add(k); else ignoredPairs.Remove(k);
		}

		static bool Ignored(Collider a, Collider b) { return ignoredPairs.Contains(PairKey(a, b)); }

		// enabled colliders on active objects whose layer is in the mask
		static List<Collider> LiveColliders(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			Object[] all = Object.FindObjectsOfType(typeof(Collider));
			if (all == null) return list;
			foreach (Object o in all)
			{
				Collider c = o as Collider;
				if (c == null || !c.enabled) continue;
				GameObject go = c.gameObject;
				if (go == null || !go.activeInHierarchy) continue;
				if ((layerMask & (1 << go.layer)) == 0) continue;
				list.Add(c);
			}
			return list;
		}

		static List<RaycastHit> Cast(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in LiveColliders(layerMask))
			{
				RaycastHit h;
				if (c.Raycast(ray, out h, distance)) hits.Add(h);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			List<RaycastHit> hits = Cast(ray, distance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) { return Cast(ray, distance, layerMask).ToArray(); }

		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit h; return Linecast(start, end, out h, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			Vector3 d = end - start;
			float len = d.magnitude;
			if (len < 1E-07f) { hitInfo = new RaycastHit(); return false; }
			return Raycast(new Ray(start, d), out hitInfo, len, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> result = new List<Collider>();
			foreach (Collider c in LiveColliders(layerMask))
				if ((c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) result.Add(c);
			return result.ToArray();
		}

		// --- bodies: the engine loop moves them once a frame, after FixedUpdate ---

		internal static void StepBodies(float deltaTime)
		{
			if (deltaTime <= 0f) return;
			Object[] all = Object.FindObjectsOfType(typeof(Rigidbody));
			if (all == null) return;
			foreach (Object o in all)
			{
				Rigidbody rb = o as Rigidbody;
				if (rb == null || rb.isKinematic || rb.velocity == Vector3.zero || !rb.gameObject.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += gravity * deltaTime;
				Vector3 from = rb.transform.position, step = rb.velocity * deltaTime;
				Collider other = FirstContact(rb, from, step, out Vector3 at);
				if (other == null)
				{
					rb.transform.position = from + step;
					continue;
				}
				// it meets a solid collider on its way: it stops there, and both hear of it
				rb.transform.position = at;
				rb.velocity = Vector3.zero;
				rb.angularVelocity = Vector3.zero;
				Collider own = rb.GetComponentInChildren(typeof(Collider)) as Collider;
				rb.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other }, SendMessageOptions.DontRequireReceiver);
				if (own != null && other != null) other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = own }, SendMessageOptions.DontRequireReceiver);
			}
		}

		// the nearest enabled, solid collider (not the body's own) on the body's path this frame
		static Collider FirstContact(Rigidbody rb, Vector3 from, Vector3 step, out Vector3 at)
		{
			at = from;
			float len = step.magnitude;
			if (len < 1E-07f) return null;
			Ray ray = new Ray(from, step);
			Collider best = null;
			float bestDist = float.MaxValue;
			foreach (Collider c in LiveColliders(AllLayers))
			{
				if (c.isTrigger || c is CharacterController || c.attachedRigidbody == rb) continue;
				RaycastHit h;
				if (c.Raycast(ray, out h, len) && h.distance < bestDist) { best = c; bestDist = h.distance; at = h.point; }
			}
			return best;
		}

		// --- triggers: the engine loop calls this once a frame, after FixedUpdate ---

		static readonly Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

		internal static void StepTriggers()
		{
			List<Collider> live = LiveColliders(AllLayers);
			Bounds[] bounds = new Bounds[live.Count];
			bool[] body = new bool[live.Count];
			Rigidbody[] rb = new Rigidbody[live.Count];
			for (int i = 0; i < live.Count; i++)
			{
				bounds[i] = live[i].bounds;
				rb[i] = live[i].attachedRigidbody;
				body[i] = rb[i] != null || live[i] is CharacterController;
			}
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (!body[i] && !body[j]) continue;
					if (rb[i] != null && rb[i] == rb[j]) continue;   // parts of one body do not meet
					if (!bounds[i].Intersects(bounds[j]) || Ignored(a, b)) continue;
					long k = PairKey(a, b);
					now.Add(k);
					if (!touching.ContainsKey(k))
					{
						Collider[] pair = new Collider[] { a, b };
						touching[k] = pair;
						entered.Add(pair);
					}
				}
			}
			List<Collider[]> exited = new List<Collider[]>();
			List<long> gone = new List<long>();
			foreach (KeyValuePair<long, Collider[]> kv in touching)
			{
				if (now.Contains(kv.Key)) continue;
				gone.Add(kv.Key);
				Collider a = kv.Value[0], b = kv.Value[1];
				// a collider destroyed or switched off leaves without a message, as in the engine
				if (a != null && b != null && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					exited.Add(kv.Value);
			}
			foreach (long k in gone) touching.Remove(k);
			foreach (Collider[] p in entered) Send(p[0], p[1], "OnTriggerEnter");
			foreach (Collider[] p in exited) Send(p[0], p[1], "OnTriggerExit");
		}

		static void Send(Collider a, Collider b, string message)
		{
			if (a != null && b != null) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (a != null && b != null) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		// forget trigger contacts and ignored pairs (fresh start)
		internal static void ResetState()
		{
			touching.Clear();
			ignoredPairs.Clear();
		}
	}
}
