// Stand-in for the engine's physics: colliders taken as spheres, Rigidbody values without integration,
// overlap/ray/sphere queries, trigger and collision messages in each fixed step, and NavMeshAgent values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Impulse = 1 }
	[Flags] public enum RigidbodyConstraints { None = 0 }

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal virtual float Reach { get { return 0.5f; } }
		internal virtual Vector3 Centre { get { return transform.position; } }
	}
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one, center;
		internal override float Reach { get { return Math.Max(size.x, Math.Max(size.y, size.z)) / 2; } }
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
	}
	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public Vector3 center;
		internal override float Reach { get { return radius; } }
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
	}

	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;
		public float drag;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		/// <summary>
		/// Moves the transform at once; Unity's MovePosition instead applies the move during the
		/// next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void AddForce(Vector3 force, ForceMode mode) {
			velocity += force;   // an impulse, mass 1
		}
	}

	public class Collision {
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct Ray {
		internal Vector3 o, d;
		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
	}
	public struct RaycastHit {
		public Vector3 point;
		public Collider collider { get; internal set; }
	}

	public static class Physics {
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void ResetState() { ignored.Clear(); touching.Clear(); }

		static bool Live(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }
		static List<Collider> LiveColliders() { return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.enabled).ToList(); }

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			// Only the distance from transform.position is tested, so a collider's size and center
			// offset are ignored; Unity counts every collider whose volume touches the sphere.
			return LiveColliders().Where(c => (c.transform.position - position).sqrMagnitude <= radius * radius).ToArray();
		}

		public static void IgnoreCollision(Collider a, Collider b) { if (a != null && b != null) { ignored.Add((a, b)); ignored.Add((b, a)); } }

		// Nearest collider (as a sphere widened by `radius`) ahead along the ray; one the origin is inside is skipped.
		static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit) {
			hit = default(RaycastHit);
			var d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (var c in LiveColliders()) {
				Vector3 oc = origin - c.Centre;
				float r = c.Reach + radius, b = Vector3.Dot(oc, d), k = oc.sqrMagnitude - r * r;
				float disc = b * b - k;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (k <= 0 || t < 0) continue;
				if (t >= best) continue;
				best = t;
				var centre = origin + d * t;
				var n = (centre - c.Centre).normalized;
				hit = new RaycastHit { collider = c, point = c.Centre + n * c.Reach };
			}
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray.o, 0, ray.d, out hitInfo); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo) { return Cast(origin, radius, direction, out hitInfo); }

		// One fixed step of contacts: Enter for pairs that now touch, Exit for live pairs that parted.
		internal static void Contacts() {
			var cols = LiveColliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform) || ignored.Contains((a, b))) continue;
					var ra = a.attachedRigidbody;
					if (ra != null && ra == b.attachedRigidbody) continue;
					// Any pair of live colliders can touch here, even when neither has a
					// Rigidbody; Unity sends trigger and collision messages only when at least one
					// of the two has one.
					float r = a.Reach + b.Reach;
					if ((a.Centre - b.Centre).sqrMagnitude > r * r) continue;
					var key = a.id < b.id ? (a, b) : (b, a);
					now.Add(key);
					if (!touching.Contains(key)) Message(key.Item1, key.Item2, "Enter");
				}
			foreach (var p in touching)
				if (!now.Contains(p) && Live(p.Item1) && Live(p.Item2) && !ignored.Contains(p)) Message(p.Item1, p.Item2, "Exit");
			touching = now;
		}
		static void Message(Collider a, Collider b, string kind) {
			if (a.isTrigger || b.isTrigger) { To(a, "OnTrigger" + kind, b); To(b, "OnTrigger" + kind, a); return; }
			Vector3 va = a.attachedRigidbody?.velocity ?? Vector3.zero, vb = b.attachedRigidbody?.velocity ?? Vector3.zero;
			To(a, "OnCollision" + kind, new Collision { collider = b, relativeVelocity = vb - va });
			To(b, "OnCollision" + kind, new Collision { collider = a, relativeVelocity = va - vb });
		}
		static void To(Collider self, string name, object arg) {
			if (!Live(self)) return;
			Engine.Send(self.gameObject, name, arg, true, false);
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Engine.Send(rb.gameObject, name, arg, true, false);
		}
	}

	public class NavMeshAgent : Behaviour {
		public bool isStopped;   // host: set by Stop()
		public void Stop() { isStopped = true; }
	}
}
