// Stand-in for Unity's engine (UnityEngine), written from the calls in src/: colliders, the
// camera's plain orthographic projection, rays and the collisions that start in a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal Vector3 center { get { return transform.position; } }
		/// <summary>Where the ray first meets the collider, or -1.</summary>
		internal virtual float Hit(Ray ray) { return -1; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float worldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
		internal override float Hit(Ray ray)
		{
			Vector3 oc = ray.origin - center;
			float b = Vector3.Dot(oc, ray.direction), r = worldRadius;
			float disc = b * b - (Vector3.Dot(oc, oc) - r * r);
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			// A ray that starts inside the sphere reports the sphere's far side here, while
			// Unity's raycast skips any collider that holds the ray's origin.
			return t >= 0 ? t : -b + (float)Math.Sqrt(disc);
		}
	}

	/// <summary>An axis-aligned box of size times the object's scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Unlike Unity's BoxCollider, this box ignores the object's rotation and has no center
		/// offset of its own.
		/// </summary>
		internal Vector3 half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
		internal override float Hit(Ray ray)
		{
			Vector3 c = center, h = half;
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z }, e = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-7f) { if (Math.Abs(o[i]) > e[i]) return -1; continue; }
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0) return -1;
			return near >= 0 ? near : far;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The nearest collider on the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				float t = c.Hit(ray);
				if (t >= 0 && t < best) { best = t; hit.point = ray.origin + ray.direction * t; hit.collider = c; }
			}
			return hit.collider != null;
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Scene.objects)
				if (Scene.Active(g))
					foreach (Component c in g.components) if (c is Collider) list.Add((Collider)c);
			return list;
		}

		static bool Overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			if (sa != null && sb != null) return Vector3.Distance(a.center, b.center) <= sa.worldRadius + sb.worldRadius;
			if (sa == null && sb == null)
			{
				Vector3 d = a.center - b.center, ha = ((BoxCollider)a).half, hb = ((BoxCollider)b).half;
				return Math.Abs(d.x) <= ha.x + hb.x && Math.Abs(d.y) <= ha.y + hb.y && Math.Abs(d.z) <= ha.z + hb.z;
			}
			SphereCollider s = sa ?? sb;
			BoxCollider box = (BoxCollider)(sa == null ? a : b);
			Vector3 c = box.center, h = box.half, p = s.center;
			Vector3 q = new Vector3(Math.Max(c.x - h.x, Math.Min(p.x, c.x + h.x)), Math.Max(c.y - h.y, Math.Min(p.y, c.y + h.y)), Math.Max(c.z - h.z, Math.Min(p.z, c.z + h.z)));
			return Vector3.Distance(p, q) <= s.worldRadius;
		}

		/// <summary>Both colliders of each pair that begins to overlap get OnCollisionEnter.</summary>
		internal static void Step()
		{
			// Every overlapping pair gets OnCollisionEnter here, with no Rigidbody or trigger
			// check; Unity sends it only where a Rigidbody takes part.
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now)
			{
				if (touching.Contains((a, b))) continue;
				if (!a.gameObject.destroyed) Scene.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
				if (!b.gameObject.destroyed) Scene.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	/// <summary>A plain orthographic camera: a screen unit is a world unit along its right and up,
	/// centred on it; a screen point's z is its distance along the camera's forward.</summary>
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				// Main is the first active object that has a Camera, whatever its tag; Unity takes
				// the first enabled camera tagged MainCamera.
				foreach (GameObject g in Scene.objects)
					if (Scene.Active(g) && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Quaternion r = transform.rotation;
			return transform.position + r * Vector3.right * p.x + r * Vector3.up * p.y + r * Vector3.forward * p.z;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Quaternion r = transform.rotation;
			Vector3 d = p - transform.position;
			return new Vector3(Vector3.Dot(d, r * Vector3.right), Vector3.Dot(d, r * Vector3.up), Vector3.Dot(d, r * Vector3.forward));
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward);
		}
	}
}
