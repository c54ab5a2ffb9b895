// Stand-in for the Unity engine: colliders as boxes in world space (axis-aligned for raycasts, turned with
// their object for trigger overlaps), rigidbodies moved by their velocity and pulled by spring joints,
// raycasts and trigger messages, and the camera's screen maths.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		protected Bounds Box(Vector3 center, Vector3 size)
		{
			Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
				b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
			return b;
		}
		/// <summary>The collider as a box in world space: its centre, then its three half sides.</summary>
		internal virtual Vector3[] Sides() { Bounds b = bounds; return new[] { b.center, new Vector3(b.extents.x, 0, 0), new Vector3(0, b.extents.y, 0), new Vector3(0, 0, b.extents.z) }; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds { get { return Box(center, size); } }
		/// <summary>The box as it stands, in its object's position, turn and scale.</summary>
		internal override Vector3[] Sides()
		{
			Vector3 c = transform.TransformPoint(center);
			return new[] { c, transform.TransformPoint(center + new Vector3(size.x * 0.5f, 0, 0)) - c,
				transform.TransformPoint(center + new Vector3(0, size.y * 0.5f, 0)) - c, transform.TransformPoint(center + new Vector3(0, 0, size.z * 0.5f)) - c };
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
				return new Bounds(transform.TransformPoint(center), Vector3.one * r * 2f);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity;
		public float mass = 1f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		/// <summary>
		/// AddForce here changes the velocity at once, using Time.deltaTime for the Force mode.
		/// Unity applies the force during the next physics step, over the fixed time step.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Force) velocity += f / mass * Time.deltaTime;
			else if (mode == ForceMode.Acceleration) velocity += f * Time.deltaTime;
			else if (mode == ForceMode.Impulse) velocity += f / mass;
			else velocity += f;
		}
		/// <summary>
		/// WakeUp does nothing here, unlike Unity, where it wakes a sleeping body. In this stub,
		/// Step moves every non-kinematic body anyway.
		/// </summary>
		public void WakeUp() { }
	}

	/// <summary>Each physics step pulls the point of its connected body where it was joined towards this object by its spring and damper.</summary>
	public class SpringJoint : Component
	{
		public Rigidbody connectedBody;
		/// <summary>
		/// breakForce and breakTorque are never read, so this joint never breaks. Unity breaks the
		/// joint once the force or torque passes these limits.
		/// </summary>
		public float spring, damper, breakForce = Mathf.Infinity, breakTorque = Mathf.Infinity;
		Rigidbody joined;
		Vector3 anchor;
		internal void Pull(float dt)
		{
			if (!connectedBody) return;
			if (joined != connectedBody) { joined = connectedBody; anchor = connectedBody.transform.InverseTransformPoint(transform.position); }
			Vector3 stretch = transform.position - connectedBody.transform.TransformPoint(anchor);
			// The spring's pull goes to the connected body only. Unity's spring joint acts on the
			// rigidbody it sits on as well as on the connected one.
			connectedBody.velocity += (spring * stretch - damper * connectedBody.velocity) / connectedBody.mass * dt;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in Host.Objects())
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>()) if (c.enabled) yield return c;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float maxDistance) { RaycastHit hit; return Raycast(ray, out hit, maxDistance); }
		public static bool Raycast(Ray ray, float maxDistance, int layerMask) { RaycastHit hit; return Raycast(ray, out hit, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask); }

		/// <summary>The nearest hit against enabled colliders of active objects in the layer mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				float d;
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// The ray is tested against the collider's axis-aligned world bounds, so a sphere
				// or a turned box is hit as its enclosing box. Unity tests the real shape.
				Bounds b = c.bounds;
				// As in Unity, a ray that starts inside a collider does not hit it.
				if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance || d >= hit.distance) continue;
				Vector3 p = ray.GetPoint(d), n = -ray.direction;
				for (int i = 0; i < 3 && d > 0; i++)
				{
					if (Mathf.Abs(p[i] - b.min[i]) < 1e-4f) { n = Vector3.zero; n[i] = -1; break; }
					if (Mathf.Abs(p[i] - b.max[i]) < 1e-4f) { n = Vector3.zero; n[i] = 1; break; }
				}
				hit = new RaycastHit { point = p, normal = n, distance = d, collider = c };
			}
			return hit.collider != null;
		}

		internal static void Reset() { touching.Clear(); }

		// Pulls by the spring joints, moves the bodies, then sends OnTriggerEnter/OnTriggerExit for pairs that begin or end to overlap.
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in Host.Objects())
				if (go.activeInHierarchy) foreach (SpringJoint j in go.GetComponents<SpringJoint>()) j.Pull(dt);
			foreach (GameObject go in Host.Objects())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic || !go.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				go.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero)
					go.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * go.transform.rotation;
			}
			// Only pairs with a trigger are tested here, so solid colliders pass through each
			// other. No OnCollision or OnTriggerStay messages are sent, unlike Unity.
			var list = Colliders().Select(c => new { c, b = c.Sides(), rb = c.attachedRigidbody }).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < list.Count; i++)
				for (int j = i + 1; j < list.Count; j++)
				{
					var a = list[i]; var b = list[j];
					if (!(a.c.isTrigger || b.c.isTrigger) || a.rb == null && b.rb == null || a.rb == b.rb || !Overlap(a.b, b.b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a.c, b.c);
					now.Add(pair);
					if (!touching.Contains(pair)) Tell(pair, "OnTriggerEnter");
				}
			foreach (Tuple<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2) Tell(pair, "OnTriggerExit");
			touching = now;
		}
		/// <summary>Whether two boxes (centre, then half sides) overlap: no axis across their sides and the world's keeps them apart.</summary>
		static bool Overlap(Vector3[] a, Vector3[] b)
		{
			List<Vector3> axes = new List<Vector3> { Vector3.right, Vector3.up, Vector3.forward };
			for (int i = 1; i < 4; i++) { axes.Add(a[i]); axes.Add(b[i]); for (int j = 1; j < 4; j++) axes.Add(Vector3.Cross(a[i].normalized, b[j].normalized)); }
			foreach (Vector3 axis in axes)
			{
				Vector3 n = axis.normalized;
				float reach = 0;
				for (int i = 1; i < 4; i++) reach += Mathf.Abs(Vector3.Dot(a[i], n)) + Mathf.Abs(Vector3.Dot(b[i], n));
				if (Mathf.Abs(Vector3.Dot(b[0] - a[0], n)) > reach) return false;
			}
			return true;
		}
		static void Tell(Tuple<Collider, Collider> pair, string message)
		{
			Tell(pair.Item1, pair.Item2, message);
			Tell(pair.Item2, pair.Item1, message);
		}
		static void Tell(Collider self, Collider other, string message)
		{
			if (!self || !other) return;
			Host.Send(self.gameObject, message, other);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Host.Send(rb.gameObject, message, other);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy) { Camera c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		float Tan { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		Vector3 Local(Vector3 screen)
		{
			return new Vector3((2f * screen.x / Screen.width - 1f) * Tan * aspect, (2f * screen.y / Screen.height - 1f) * Tan, 1f);
		}
		/// <summary>Screen points are pixels from the bottom left, as Input.mousePosition gives them.</summary>
		public Ray ScreenPointToRay(Vector3 screen) { return new Ray(transform.position, transform.rotation * Local(screen)); }
		public Vector3 ScreenToWorldPoint(Vector3 screen) { return transform.position + transform.rotation * (Local(screen) * screen.z); }
		public Vector3 ScreenToViewportPoint(Vector3 screen) { return new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z); }
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			// A point at or behind the camera gets 0 for screen x and y here. Unity still projects
			// such points.
			if (l.z <= 0) return new Vector3(0, 0, l.z);
			return new Vector3((l.x / (l.z * Tan * aspect) + 1f) * 0.5f * Screen.width, (l.y / (l.z * Tan) + 1f) * 0.5f * Screen.height, l.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 world) { return ScreenToViewportPoint(WorldToScreenPoint(world)); }
	}
}
