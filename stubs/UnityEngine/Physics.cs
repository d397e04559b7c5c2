// Stand-in for the Unity engine: physics on axis-aligned boxes (queries, triggers, rigidbodies). Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine.AI;

namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse
	}

	public struct LayerMask
	{
		private int m_mask;

		public static implicit operator int(LayerMask mask) => mask.m_mask;

		public static implicit operator LayerMask(int value) => new LayerMask { m_mask = value };
	}

	public struct Ray
	{
		private Vector3 m_origin;
		private Vector3 m_direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_origin = origin;
			m_direction = direction.normalized;
		}

		public Vector3 origin => m_origin;
		public Vector3 direction => m_direction;
	}

	public struct RaycastHit
	{
		internal Collider m_collider;

		public float distance { get; set; }
		public Collider collider => m_collider;
	}

	[Serializable]
	public struct Bounds
	{
		private Vector3 m_center;
		private Vector3 m_extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_center = center;
			m_extents = size * 0.5f;
		}

		public Vector3 center => m_center;

		public Vector3 extents
		{
			get { return m_extents; }
			set { m_extents = value; }
		}

		public Vector3 min => m_center - m_extents;
		public Vector3 max => m_center + m_extents;

		public bool Intersects(Bounds other)
		{
			Vector3 lo = min, hi = max, olo = other.min, ohi = other.max;
			return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
		}
	}

	/// <summary>A collider is an axis-aligned box in the world (its bounds); rotated shapes take the box around them.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Bounds bounds => WorldBounds();

		public Rigidbody attachedRigidbody => m_gameObject.GetComponentInParent<Rigidbody>(true);

		internal virtual Bounds WorldBounds() => new Bounds(transform.position, Vector3.zero);

		// The world box around a local box of the given center and half size.
		internal Bounds BoxAround(Vector3 localCenter, Vector3 halfSize)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 e = new Vector3(Math.Abs(halfSize.x * s.x), Math.Abs(halfSize.y * s.y), Math.Abs(halfSize.z * s.z));
			Quaternion r = t.rotation;
			Vector3 ax = r * new Vector3(e.x, 0f, 0f), ay = r * new Vector3(0f, e.y, 0f), az = r * new Vector3(0f, 0f, e.z);
			Vector3 extents = new Vector3(
				Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(t.TransformPoint(localCenter), extents * 2f);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Bounds WorldBounds() => BoxAround(center, size * 0.5f);
	}

	/// <summary>
	/// A body of mass 1 that moves by its velocity each frame unless kinematic; the velocity fades (x0.98
	/// a 1/60 s frame) and stops below 0.05. No gravity and no collision response.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }

		/// <summary>An impulse (the only mode): the velocity changes by force / mass at once; no spin.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			if (!isKinematic)
			{
				velocity += force;
			}
		}

		internal void Tick(float dt)
		{
			if (isKinematic || dt <= 0f)
			{
				return;
			}
			transform.position += velocity * dt;
			float fade = (float)Math.Pow(0.98, dt / EngineLoop.FrameTime);
			velocity *= fade;
			if (velocity.magnitude < 0.05f)
			{
				velocity = Vector3.zero;
			}
		}
	}

	/// <summary>Queries against the world boxes of enabled colliders on active scene objects; triggers are hit too.</summary>
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = ~0;

		private static List<(Collider, Collider)> s_contacts = new List<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray.origin, ray.direction, Vector3.zero, maxDistance, layerMask, out hitInfo);
		}

		/// <summary>Sweeps an axis-aligned box (orientation ignored); boxes it overlaps at the start are not hit.</summary>
		public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(center, direction, halfExtents, maxDistance, layerMask, out hitInfo);
		}

		private static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (Component c in EngineLoop.SceneComponents())
			{
				if (c is Collider col && col.enabled && (layerMask & (1 << c.m_gameObject.layer)) != 0)
				{
					yield return col;
				}
			}
		}

		// A ray (half = 0) or a swept box against each box grown by half: the slab test.
		private static bool Cast(Vector3 origin, Vector3 direction, Vector3 half, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero)
			{
				return false;
			}
			bool hit = false;
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				b.extents += new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
				if (!Slab(origin, dir, b.min, b.max, out float distance) || distance > maxDistance)
				{
					continue;
				}
				if (!hit || distance < hitInfo.distance)
				{
					hitInfo = new RaycastHit { m_collider = c, distance = distance };
					hit = true;
				}
			}
			return hit;
		}

		private static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i];
				float t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
				}
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far)
				{
					return false;
				}
			}
			// An origin inside the box does not hit it.
			if (near < 0f)
			{
				return false;
			}
			distance = near;
			return true;
		}

		internal static void ResetState()
		{
			s_contacts = new List<(Collider, Collider)>();
		}

		/// <summary>The physics part of a frame: bodies, agents, then trigger enter/exit on both objects.</summary>
		internal static void Step(Component[] all)
		{
			float dt = Time.deltaTime;
			foreach (Component c in all)
			{
				if (c.m_destroyed || !c.m_gameObject.activeInHierarchy || c.m_gameObject.IsAsset)
				{
					continue;
				}
				if (c is Rigidbody rb)
				{
					rb.Tick(dt);
				}
				else if (c is NavMeshAgent agent && agent.m_live)
				{
					agent.Tick(dt);
				}
			}
			List<Collider> colliders = new List<Collider>(Colliders(AllLayers));
			Bounds[] bounds = colliders.ConvertAll(c => c.bounds).ToArray();
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((!a.isTrigger && !b.isTrigger) || a.m_gameObject == b.m_gameObject || !bounds[i].Intersects(bounds[j]))
					{
						continue;
					}
					Rigidbody ra = a.attachedRigidbody;
					if (ra != null && ra == b.attachedRigidbody)
					{
						continue;
					}
					now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
				}
			}
			HashSet<(Collider, Collider)> before = new HashSet<(Collider, Collider)>(s_contacts);
			HashSet<(Collider, Collider)> current = new HashSet<(Collider, Collider)>(now);
			s_contacts = now;
			foreach ((Collider, Collider) pair in now)
			{
				if (!before.Contains(pair))
				{
					Notify(pair, "OnTriggerEnter");
				}
			}
			foreach ((Collider, Collider) pair in before)
			{
				// Only pairs whose colliders still exist and are enabled and active hear of the parting.
				if (!current.Contains(pair) && Live(pair.Item1) && Live(pair.Item2))
				{
					Notify(pair, "OnTriggerExit");
				}
			}
		}

		private static bool Live(Collider c) => c != null && c.enabled && c.m_gameObject.activeInHierarchy;

		private static void Notify((Collider, Collider) pair, string message)
		{
			Deliver(pair.Item1, pair.Item2, message);
			Deliver(pair.Item2, pair.Item1, message);
		}

		// Every script on the collider's object (enabled or not) hears it, and the rigidbody's object too.
		private static void Deliver(Collider to, Collider other, string message)
		{
			List<GameObject> targets = new List<GameObject> { to.m_gameObject };
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.m_gameObject != to.m_gameObject)
			{
				targets.Add(rb.m_gameObject);
			}
			foreach (GameObject go in targets)
			{
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					EngineLoop.Send(mb, message, other);
				}
			}
		}
	}
}
