// Part of the stand-in for the Unity 4.x engine, written for this project: physics (colliders,
// Rigidbody, ray tests against colliders, and the contact messages). Bodies are not moved: a
// Rigidbody keeps the velocity that the scripts and forces give it. Contacts are overlaps of the
// colliders' world boxes, with Unity's rules for which pairs report and who hears of them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 centerOfMass;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float m = mass > 0f ? mass : 1f;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / m * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / m; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// The Rigidbody on this object or the nearest parent that has one.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (!enabled || !gameObject.activeInHierarchy) return false;
			float d; Vector3 n;
			if (!Intersect(ray, out d, out n) || d > distance) return false;
			hitInfo.point = ray.GetPoint(d);
			hitInfo.normal = n;
			hitInfo.distance = d;
			hitInfo.collider = this;
			return true;
		}

		internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			Bounds b = bounds;
			return Slab(ray.origin, ray.direction, b.min, b.max, out distance, out normal);
		}

		// Where a ray (origin o, direction d) enters the box lo..hi, and the face it enters through;
		// as in Unity, a ray that starts inside does not hit.
		internal static bool Slab(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float distance, out Vector3 normal)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1; float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float l = i == 0 ? lo.x : i == 1 ? lo.y : lo.z, h = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
				if (Math.Abs(di) < 1e-9f) { if (oi < l || oi > h) { distance = 0f; normal = Vector3.zero; return false; } continue; }
				float t1 = (l - oi) / di, t2 = (h - oi) / di;
				float s = -1f;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				if (t2 < tmax) tmax = t2;
			}
			normal = axis == 0 ? new Vector3(sign, 0f, 0f) : axis == 1 ? new Vector3(0f, sign, 0f) : axis == 2 ? new Vector3(0f, 0f, sign) : Vector3.zero;
			distance = tmin;
			return tmax >= tmin && tmin >= 0f;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return Renderer.WorldBounds(transform, center, size); } }

		// Tested in the box's own space, so a turned box is hit where it really is.
		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin);
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 e = size * 0.5f;
			if (!Slab(o, d, center - e, center + e, out distance, out normal)) return false;
			normal = t.TransformDirection(normal).normalized;
			return true;
		}
	}

	public static class Physics
	{
		struct Pair : IEquatable<Pair>
		{
			public Collider a, b;
			public bool Equals(Pair o)
			{
				return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b) || ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a);
			}
			public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }
			public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
		}
		static readonly Dictionary<Pair, bool> contacts = new Dictionary<Pair, bool>();

		static bool Live(Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

		// Unity reports a pair only when a Rigidbody is involved, never within one body, and a
		// solid contact only when one body is not kinematic.
		static bool Reports(Collider a, Collider b, out bool trigger)
		{
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			trigger = a.isTrigger || b.isTrigger;
			if (ra == null && rb == null) return false;
			if (ra != null && ReferenceEquals(ra, rb)) return false;
			return trigger || (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
		}

		internal static void Step()
		{
			var all = new List<Collider>();
			foreach (GameObject go in SceneRuntime.AllObjects)
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>()) if (c.enabled) all.Add(c);
			var boxes = new Bounds[all.Count];
			for (int i = 0; i < all.Count; i++) boxes[i] = all[i].bounds;

			var now = new Dictionary<Pair, bool>();
			var began = new List<Pair>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					bool trigger;
					if (!boxes[i].Intersects(boxes[j]) || !Reports(all[i], all[j], out trigger)) continue;
					Pair p = new Pair { a = all[i], b = all[j] };
					now[p] = trigger;
					bool was;
					if (!contacts.TryGetValue(p, out was) || was != trigger) began.Add(p);
				}

			// Contacts that ended (or changed between trigger and solid) say so, if both still live.
			foreach (var old in new List<KeyValuePair<Pair, bool>>(contacts))
			{
				bool trigger;
				if (now.TryGetValue(old.Key, out trigger) && trigger == old.Value) continue;
				contacts.Remove(old.Key);
				if (Live(old.Key.a) && Live(old.Key.b)) Send(old.Key, old.Value, false);
			}
			foreach (Pair p in began)
			{
				if (!Live(p.a) || !Live(p.b)) continue;
				contacts[p] = now[p];
				Send(p, now[p], true);
			}
		}

		static void Send(Pair p, bool trigger, bool enter)
		{
			string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Exit");
			Bounds ba = p.a.bounds, bb = p.b.bounds;
			Vector3 a0 = ba.min, a1 = ba.max, b0 = bb.min, b1 = bb.max;
			Vector3 lo = new Vector3(Math.Max(a0.x, b0.x), Math.Max(a0.y, b0.y), Math.Max(a0.z, b0.z));
			Vector3 hi = new Vector3(Math.Min(a1.x, b1.x), Math.Min(a1.y, b1.y), Math.Min(a1.z, b1.z));
			ContactPoint[] points = { new ContactPoint { point = (lo + hi) * 0.5f } };
			Notify(p.a, p.b, trigger, message, points);
			Notify(p.b, p.a, trigger, message, points);
		}

		// The collider's object hears of the contact, and so does its Rigidbody's object if another.
		static void Notify(Collider self, Collider other, bool trigger, string message, ContactPoint[] points)
		{
			object arg = trigger ? (object)other : new Collision { collider = other, contacts = points };
			GameObject go = self.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != go && !body.destroyed)
				body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
