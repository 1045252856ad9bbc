// Stand-in for the Unity engine's physics: no simulation. Queries (Raycast, RaycastAll, SphereCast,
// OverlapSphere, Physics2D.Raycast) test enabled colliders' world axis-aligned boxes and honour layer masks;
// Rigidbody, CharacterController, Collision and ContactPoint only hold state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public struct LayerMask
	{
		static readonly string[] layerNames = {
			"Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
			"Player", "PlayerBullet", "CharlieBullet", "Shootable", "DieProjectiles", "NoPlayerCollision", "Disabled", "Awards",
			"PlayerUI", "BulletCollisionLayer", "Disappearer", "FpsModel", "RemoteMountLayer", "VfxEnderer", null, null,
			null, null, null, null, null, null, null, null };
		int mask;

		public int value { get { return mask; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }
		public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(layerNames, layerName); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		// A bare collider is a unit box around the transform.
		public virtual Bounds bounds { get { return Box(Vector3.zero, Vector3.one); } }
		protected Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			// The box is the size scaled by the absolute lossy scale around the transformed
			// center, with the object's rotation ignored. Unity's Collider.bounds is the world box
			// enclosing the rotated collider.
			return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return Box(Vector3.zero, size); } }
	}

	// Unity's default capsule: 1 wide, 2 high.
	public class CharacterController : Collider
	{
		public bool detectCollisions = true;
		public override Bounds bounds { get { return Box(Vector3.zero, new Vector3(1f, 2f, 1f)); } }
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		internal virtual Vector2 Size { get { return Vector2.one; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Size { get { return size; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass, inertiaTensor = Vector3.one;
		public float mass = 1f;
		public bool isKinematic, useGravity = true, detectCollisions = true;

		void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			if (mode == ForceMode.Force) velocity += force * (Time.fixedDeltaTime / mass);
			else velocity += force / mass;
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			Vector3 d = transform.position - position;
			float m = d.magnitude;
			if (m > radius) return;
			AddForce((d / Math.Max(m, 1e-4f) + Vector3.up * upwardsModifier / Math.Max(radius, 1e-4f)).normalized * force * (1f - m / Math.Max(radius, 1e-4f)), mode);
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	// Built by the host to send collision messages.
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Vector3 impactForceSum;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool autoSimulation = true;

		/// <summary>
		/// This does nothing in this stub. Unity's Physics.Simulate advances the physics scene by
		/// the given step.
		/// </summary>
		public static void Simulate(float step) { }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, maxDistance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return First(Cast(ray, 0f, maxDistance, layerMask), out hitInfo);
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			// The hits come sorted nearest first because Cast sorts them. Unity's RaycastAll
			// returns them in no guaranteed order.
			return Cast(ray, 0f, maxDistance, layerMask).ToArray();
		}
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return First(Cast(ray, radius, maxDistance, layerMask), out hitInfo);
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				Vector3 closest = Vector3.Max(b.min, Vector3.Min(b.max, position));
				if ((closest - position).sqrMagnitude <= radius * radius) found.Add(c);
			}
			return found.ToArray();
		}

		static bool First(List<RaycastHit> hits, out RaycastHit hit)
		{
			hit = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		static List<Collider> Colliders(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled) list.Add((Collider)c);
			}
			return list;
		}

		// Hits sorted by distance; a ray that starts inside a box does not hit it.
		static List<RaycastHit> Cast(Ray ray, float radius, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				b.size += Vector3.one * (radius * 2f);
				if (b.Contains(ray.origin)) continue;
				float tmin = 0f, tmax = float.PositiveInfinity;
				Vector3 normal = -ray.direction;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (Math.Abs(d) < 1e-8f) { miss = o < b.min[i] || o > b.max[i]; continue; }
					float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d, side = -1f;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; side = 1f; }
					if (t1 > tmin) { tmin = t1; normal = Vector3.zero; normal[i] = side; }
					tmax = Math.Min(tmax, t2);
					miss = tmin > tmax;
				}
				if (miss || tmin > maxDistance) continue;
				hits.Add(new RaycastHit { collider = c, distance = tmin, normal = normal, point = ray.GetPoint(tmin) - normal * radius });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		// A zero direction tests the origin point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit2D best = new RaycastHit2D();
			Vector2 dir = direction.normalized;
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				foreach (Component comp in go.components)
				{
					Collider2D c = comp as Collider2D;
					if (c == null || !c.enabled) continue;
					Vector3 scale = c.transform.lossyScale;
					Vector2 center = c.transform.position;
					// The box is Size times the absolute lossy scale, centred on the transform's
					// position. It ignores the collider's offset and the object's rotation, both
					// of which Unity applies.
					Vector2 half = new Vector2(Math.Abs(c.Size.x * scale.x), Math.Abs(c.Size.y * scale.y)) * 0.5f;
					float tmin = 0f, tmax = distance;
					for (int i = 0; i < 2 && tmin <= tmax; i++)
					{
						float o = i == 0 ? origin.x : origin.y, d = i == 0 ? dir.x : dir.y;
						float lo = (i == 0 ? center.x - half.x : center.y - half.y), hi = (i == 0 ? center.x + half.x : center.y + half.y);
						if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) tmin = float.PositiveInfinity; continue; }
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						tmin = Math.Max(tmin, Math.Min(t1, t2));
						tmax = Math.Min(tmax, Math.Max(t1, t2));
					}
					if (tmin > tmax || best.collider != null && best.distance <= tmin) continue;
					best = new RaycastHit2D { collider = c, distance = tmin };
				}
			}
			return best;
		}
	}
}
