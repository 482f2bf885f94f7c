// Stand-in for the Unity engine (not Unity's code): a plain physics step, overlap messages and raycasts. Not a physics engine.
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force) {
			if (!isKinematic) velocity += force * (Time.deltaTime / mass);
		}
	}

	public abstract class Collider : Component {
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.localScale)); } }
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public override Bounds bounds { get { return new Bounds(transform.position, Vector3.one * (2 * radius * transform.localScale.x)); } }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public struct LayerMask {
		static List<string> names = new List<string> { "Default" };

		/// <summary>
		/// An unknown name is added and given the next index here; Unity returns -1 for a layer
		/// that is not defined.
		/// </summary>
		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() {
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in PlayerLoop.objects) foreach (Component c in go.components) if (c is Collider) all.Add((Collider)c);
			return all;
		}

		// The nearest collider along the ray, passing over those that hold its origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			foreach (Collider c in Colliders()) {
				Bounds b = c.bounds;
				float d;
				if (!b.Contains(ray.origin) && b.IntersectRay(ray, out d) && d <= distance) {
					distance = d;
					hitInfo.point = ray.origin + ray.direction * d;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Moving(Collider c) { return c.rigidbody != null && !c.rigidbody.isKinematic; }

		static bool Overlap(Collider a, Collider b) {
			SphereCollider sphere = a as SphereCollider ?? b as SphereCollider;
			if (sphere == null) return a.bounds.Intersects(b.bounds);
			Bounds s = sphere.bounds, other = (sphere == a ? b : a).bounds;
			return (other.ClosestPoint(s.center) - s.center).magnitude <= s.extents.x;
		}

		static void Send(Collider a, Collider b, string message) {
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}

		// Moves the bodies that are not kinematic, then sends the trigger and collision messages.
		internal static void Step(float deltaTime) {
			foreach (GameObject go in PlayerLoop.objects) {
				Rigidbody body = go.rigidbody;
				if (body == null || body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * deltaTime;
				go.transform.position += body.velocity * deltaTime;
			}
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (a == null || b == null || !Overlap(a, b)) continue;
					now.Add((a, b));
					bool entered = !touching.Contains((a, b));
					// Sent for any overlapping pair here, even with no Rigidbody on either; Unity
					// sends trigger messages only when one of them has a Rigidbody.
					if (a.isTrigger || b.isTrigger) {
						if (entered) Send(a, b, "OnTriggerEnter");
						Send(a, b, "OnTriggerStay");
					} else if (entered && (Moving(a) || Moving(b))) {
						// Passes the other Collider, where Unity passes a Collision;
						// OnCollisionStay and OnCollisionExit are never sent here.
						Send(a, b, "OnCollisionEnter");
					}
				}
			}
			foreach ((Collider a, Collider b) in touching) {
				if (!now.Contains((a, b)) && a != null && b != null && (a.isTrigger || b.isTrigger)) Send(a, b, "OnTriggerExit");
			}
			touching = now;
		}
	}
}
