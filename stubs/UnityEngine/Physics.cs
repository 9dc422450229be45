// Plain stand-in for the Unity engine's physics, not the real UnityEngine: colliders are world
// boxes, raycasts hit the nearest one, rigidbodies fall, move and are pushed out of static solid
// colliders, and overlaps send the trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}
		// Hits the nearest enabled collider of an active object, triggers included; a collider
		// that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			Ray ray = new Ray(origin, direction);
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders()) {
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance) && (!found || hit.distance < hitInfo.distance)) {
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		internal static List<Collider> Colliders() {
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Host.objects)
				if (Host.Live(go))
					foreach (Component c in go.components)
						if (c is Collider && !c.destroyed && ((Collider)c).enabled)
							found.Add((Collider)c);
			return found;
		}

		// One fixed step: gravity, forces and motion, axis by axis with push-out, then contact messages.
		internal static void Step() {
			float dt = Time.deltaTime;
			List<Collider> colliders = Colliders();
			foreach (GameObject go in Host.objects.ToArray()) {
				Rigidbody body = go.rigidbody;
				if (body == null || !Host.Live(go))
					continue;
				if (body.useGravity)
					body.velocity += gravity * dt;
				body.velocity += body.force * dt;
				body.force = Vector3.zero;
				for (int axis = 1; axis < 4; axis++)
					Move(body, colliders, axis % 3, dt);
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (a.gameObject == b.gameObject || !Overlap(a, b, trigger ? 0f : -0.01f))
						continue;
					if (!trigger && a.rigidbody == null && b.rigidbody == null)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					bool first = !contacts.Contains(pair);
					if (trigger) {
						if (first) {
							a.gameObject.SendMessage("OnTriggerEnter", b);
							b.gameObject.SendMessage("OnTriggerEnter", a);
						}
						a.gameObject.SendMessage("OnTriggerStay", b);
						b.gameObject.SendMessage("OnTriggerStay", a);
					} else if (first) {
						a.gameObject.SendMessage("OnCollisionEnter", new Collision(b));
						b.gameObject.SendMessage("OnCollisionEnter", new Collision(a));
					}
				}
			contacts = now;
		}

		// Moves along one axis (y, then x, then z), then out of static solid colliders on that axis.
		static void Move(Rigidbody body, List<Collider> colliders, int axis, float dt) {
			Vector3 position = body.transform.position;
			float speed = Get(body.velocity, axis);
			body.transform.position = Set(position, axis, Get(position, axis) + speed * dt);
			Collider c = body.collider;
			if (c == null || !c.enabled || c.isTrigger)
				return;
			foreach (Collider other in colliders) {
				if (other.isTrigger || other.gameObject == c.gameObject || other.rigidbody != null || !Overlap(c, other, 0f))
					continue;
				Vector3 min, max, otherMin, otherMax;
				c.Bounds(out min, out max);
				other.Bounds(out otherMin, out otherMax);
				bool backward = speed == 0f ? Get(min + max, axis) < Get(otherMin + otherMax, axis) : speed > 0f;
				float shift = backward ? Get(otherMin, axis) - Get(max, axis) : Get(otherMax, axis) - Get(min, axis);
				position = c.transform.position;
				c.transform.position = Set(position, axis, Get(position, axis) + shift);
				body.velocity = Set(body.velocity, axis, 0f);
			}
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
		static Vector3 Set(Vector3 v, int axis, float value) {
			if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
			return v;
		}

		// True when the boxes overlap by more than margin on every axis.
		static bool Overlap(Collider a, Collider b, float margin) {
			Vector3 aMin, aMax, bMin, bMax;
			a.Bounds(out aMin, out aMax);
			b.Bounds(out bMin, out bMax);
			for (int axis = 0; axis < 3; axis++)
				if (Get(aMin, axis) >= Get(bMax, axis) - margin - 1e-5f || Get(aMax, axis) <= Get(bMin, axis) + margin + 1e-5f)
					return false;
			return true;
		}
	}

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal abstract Vector3 Center { get; }
		internal abstract Vector3 Size { get; }
		internal void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 scale = transform.lossyScale;
			Vector3 center = transform.position + Vector3.Scale(Center, scale);
			Vector3 size = Vector3.Scale(Size, scale);
			Vector3 half = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)) / 2f;
			min = center - half;
			max = center + half;
		}

		// Slab test against this collider's box; a ray starting inside it misses.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			Vector3 min, max;
			Bounds(out min, out max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(d[i]) < 1e-7f) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			if (near > far || near < 0f || near > distance)
				return false;
			hitInfo.collider = this;
			hitInfo.distance = near;
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	// Upright along y; its box is 2 radius wide and height tall.
	public class CapsuleCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(2f * radius, System.Math.Max(height, 2f * radius), 2f * radius); } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		internal Vector3 force;

		// Mass 1; forces add up and act over the next fixed step, as in the engine.
		public void AddForce(Vector3 force) { this.force += force; }
		// Pushes away from the position, weaker with distance, nothing beyond the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude <= explosionRadius)
				AddForce(away.normalized * explosionForce * (1f - away.magnitude / explosionRadius));
		}
	}

	public class Collision {
		public readonly Collider collider;
		internal Collision(Collider collider) { this.collider = collider; }
	}
}
