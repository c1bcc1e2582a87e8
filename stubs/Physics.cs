// Stand-in of the game engine's physics (UnityEngine): every collider is a sphere at its object's position,
// rays meet spheres, overlaps with a trigger send OnTriggerEnter, and a character stands on the plane y = 0.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			bool ground = p.y <= 0;
			if (ground)
				p.y = 0;
			transform.position = p;
			return ground ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Every layer but 2, which rays pass through.</summary>
		public const int DefaultRaycastLayers = ~4;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Live() => Engine.Live().OfType<Collider>().ToList();

		/// <summary>The nearest collider on the ray within distance and mask, leaving out one that holds the ray's start.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask = DefaultRaycastLayers)
		{
			hit = default;
			Vector3 d = direction.normalized;
			foreach (Collider c in Live())
			{
				Vector3 m = origin - c.transform.position;
				float b = Vector3.Dot(m, d), inside = Vector3.Dot(m, m) - c.radius * c.radius, disc = b * b - inside;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || disc < 0)
					continue;
				float t = -b - System.MathF.Sqrt(disc);
				if (t >= 0 && t <= distance && (hit.collider == null || t < hit.distance))
					hit = new RaycastHit { collider = c, point = origin + d * t, distance = t };
			}
			return hit.collider != null;
		}

		internal static void CheckTriggers()
		{
			List<Collider> live = Live();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
				}
			touching = now;
		}
	}
}
