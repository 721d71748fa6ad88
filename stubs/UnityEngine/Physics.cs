// Stands in for Unity's engine: layers and 2D queries over axis-aligned box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class LayerMask {
		static readonly string[] names = { "Default", "Board", "Obstacle", "Pig" };

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

		public static int GetMask(params string[] layerNames) {
			int mask = 0;
			foreach (string n in layerNames)
				if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
			return mask;
		}
	}

	public abstract class Collider2D : Behaviour {
		internal abstract bool Contains(Vector2 point);

		/// <summary>Distance along the ray to the collider, 0 when it holds the origin, -1 when missed.</summary>
		internal abstract float Cast(Vector2 origin, Vector2 direction, float distance);
	}

	/// <summary>A box of the given size, centred on its object.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);

		internal override bool Contains(Vector2 p) {
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}

		internal override float Cast(Vector2 o, Vector2 d, float distance) {
			Vector3 c = transform.position;
			float near = 0f, far = distance;
			bool hit = Slab(o.x, d.x, c.x - size.x / 2, c.x + size.x / 2, ref near, ref far)
				&& Slab(o.y, d.y, c.y - size.y / 2, c.y + size.y / 2, ref near, ref far);
			return hit ? near : -1f;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far) {
			if (d == 0f) return o >= lo && o <= hi;
			float a = (lo - o) / d, b = (hi - o) / d;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D {
		static IEnumerable<Collider2D> Colliders(int layerMask) {
			return Engine.objects.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
				.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);
		}

		/// <summary>The collider that holds the point; where several do, the one whose centre is nearest.</summary>
		public static Collider2D OverlapPoint(Vector2 point, int layerMask) {
			return Colliders(layerMask).Where(c => c.Contains(point))
				.OrderBy(c => Math.Abs(c.transform.position.x - point.x) + Math.Abs(c.transform.position.y - point.y)).FirstOrDefault();
		}

		/// <summary>The nearest hit within distance; a zero direction hits nothing.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			if (length == 0f) return new RaycastHit2D();
			var d = new Vector2(direction.x / length, direction.y / length);
			var hit = Colliders(layerMask).Select(c => (c, t: c.Cast(origin, d, distance))).Where(h => h.t >= 0f)
				.OrderBy(h => h.t).FirstOrDefault();
			return new RaycastHit2D { collider = hit.c };
		}
	}
}
