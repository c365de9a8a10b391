// Stand-in of the Unity 4 engine: colliders as axis-aligned volumes, rays, triggers and rigidbodies.
// No real physics: velocity and drag move a rigidbody, nothing falls or collides.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		internal virtual Vector3 Size { get { return Vector3.one; } }
		public Bounds bounds { get { return new Bounds (transform.position + center, Size); } }
		/// <summary>
		/// Only the collider's own object is searched; Unity also gives a Rigidbody found on a
		/// parent.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Size { get { return Vector3.one * radius * 2; } }
	}

	public class MeshCollider : Collider { }

	public class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f;
		/// <summary>
		/// Each collider here is an axis-aligned box of Size at the position plus center, with
		/// rotation and scale ignored, so a MeshCollider is a unit cube; Unity fits the real shape
		/// and mesh.
		/// </summary>
		internal override Vector3 Size { get { return new Vector3 (radius * 2, Math.Max (height, radius * 2), radius * 2); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag, mass = 1;
		public void AddForce (Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();

		static List<Collider> Colliders ()
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).Where (c => c.enabled).ToList ();
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity)
		{
			RaycastHit hit;
			return Raycast (origin, direction, out hit, distance);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, distance);
		}

		/// <summary>The nearest collider along the ray, leaving out any the ray starts inside.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			Ray ray = new Ray (origin, direction);
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Colliders ()) {
				float d;
				if (!c.bounds.Contains (origin) && c.bounds.IntersectRay (ray, out d) && d <= distance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d };
			}
			return hitInfo.collider != null;
		}

		/// <summary>The physics step: rigidbodies move, then trigger volumes report what overlaps them.</summary>
		internal static void Simulate ()
		{
			foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy).ToList ())
				foreach (Rigidbody body in go.components.OfType<Rigidbody> ()) {
					body.velocity *= Math.Max (0, 1 - body.drag * Time.fixedDeltaTime);
					go.transform.position += body.velocity * Time.fixedDeltaTime;
				}
			List<Collider> all = Colliders ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all [i].isTrigger || all [j].isTrigger) && all [i].gameObject != all [j].gameObject && all [i].bounds.Intersects (all [j].bounds))
						now.Add (Tuple.Create (all [i], all [j]));
			foreach (Tuple<Collider, Collider> pair in now)
				Tell (pair, touching.Contains (pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> pair in touching.Except (now).ToList ())
				if (pair.Item1 && pair.Item2) Tell (pair, "OnTriggerExit");
			touching = now;
		}

		static void Tell (Tuple<Collider, Collider> pair, string message)
		{
			pair.Item1.gameObject.SendMessage (message, pair.Item2);
			pair.Item2.gameObject.SendMessage (message, pair.Item1);
		}
	}
}
