// Stand-in for the Unity engine's physics, kept plain: velocities move bodies, boxes that start to touch send
// OnTriggerEnter or OnCollisionEnter, and rays find the nearest box. No gravity, no response, no rotation of boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		/// <summary>
		/// Read-only here, whereas in Unity this property can also be set to move the body.
		/// </summary>
		public Vector3 position { get { return transform.position; } }
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 halfSize { get { return Vector3.zero; } }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null)
						return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		// The box in world space, widened on every side by the margin.
		internal bool Contains(Vector3 p, float margin)
		{
			Vector3 c = transform.position, h = halfSize;
			return Mathf.Abs(p.x - c.x) < h.x + margin && Mathf.Abs(p.y - c.y) < h.y + margin && Mathf.Abs(p.z - c.z) < h.z + margin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 halfSize
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	/// <summary>
	/// Carries only the collider and the distance, whereas Unity's hit also reports the point, the
	/// normal and more.
	/// </summary>
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> overlaps = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject o in Engine.objects)
				if (o.inPlay && o.activeInHierarchy)
					all.AddRange(o.GetComponents<Collider>());
			return all;
		}

		internal static void Step()
		{
			foreach (GameObject o in Engine.objects.ToArray())
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic && o.inPlay && o.activeInHierarchy)
					o.transform.position += body.velocity * Engine.FrameTime;
			}
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<Rigidbody> bodies = all.ConvertAll(c => c.attachedRigidbody);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					if (bodies[i] == bodies[j] || !Touch(all[i], all[j]))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(all[i], all[j]);
					now.Add(pair);
					if (!overlaps.Contains(pair))
						Enter(all[i], all[j]);
				}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		static bool Touch(Collider a, Collider b)
		{
			Vector3 ca = a.transform.position, cb = b.transform.position, ha = a.halfSize, hb = b.halfSize;
			return Mathf.Abs(ca.x - cb.x) < ha.x + hb.x && Mathf.Abs(ca.y - cb.y) < ha.y + hb.y && Mathf.Abs(ca.z - cb.z) < ha.z + hb.z;
		}

		static void Enter(Collider a, Collider b)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Engine.SendToObject(a.gameObject, "OnTriggerEnter", b);
				Engine.SendToObject(b.gameObject, "OnTriggerEnter", a);
			}
			else
			{
				Engine.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
				Engine.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(origin, 0, direction, out hitInfo, maxDistance);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(origin, radius, direction, out hitInfo, maxDistance);
		}

		// The nearest box, widened by the radius, that the ray enters within the distance; a box holding the origin is skipped.
		static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			foreach (Collider c in Colliders())
			{
				if (c.Contains(origin, radius))
					continue;
				Vector3 center = c.transform.position, half = c.halfSize;
				float[] lo = { center.x - half.x - radius, center.y - half.y - radius, center.z - half.z - radius };
				float[] hi = { center.x + half.x + radius, center.y + half.y + radius, center.z + half.z + radius };
				float near = 0, far = maxDistance;
				for (int a = 0; a < 3 && near <= far; a++)
				{
					if (Mathf.Abs(dir[a]) < 1e-6f)
					{
						if (o[a] < lo[a] || o[a] > hi[a])
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo[a] - o[a]) / dir[a], t2 = (hi[a] - o[a]) / dir[a];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}
}
