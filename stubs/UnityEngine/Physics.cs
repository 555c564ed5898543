// Stands in for Unity's engine: plain physics with box colliders only, raycasts and trigger entry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 worldCenter { get { return transform.position + transform.rotation * center; } }

		// Half extents of the box's world-aligned bounds.
		internal Vector3 extents
		{
			get
			{
				Quaternion r = transform.rotation;
				Vector3 a = r * new Vector3(size.x / 2, 0, 0), b = r * new Vector3(0, size.y / 2, 0), c = r * new Vector3(0, 0, size.z / 2);
				return new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject g in Host.objects)
				foreach (Component c in g.components)
					if (c is BoxCollider && g.activeInHierarchy)
						boxes.Add((BoxCollider)c);
			return boxes;
		}

		// Nearest box that is not a trigger along the ray, tested in the box's own rotated frame.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in Boxes())
			{
				if (box.isTrigger)
					continue;
				Quaternion inv = Quaternion.Inverse(box.transform.rotation);
				Vector3 o = inv * (origin - box.worldCenter), d = inv * dir;
				float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				// Starting near at 0 makes a ray whose origin is inside a box hit it at distance
				// 0, unlike Unity, whose raycasts miss colliders they start inside.
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(ds[i]) < 1e-7f)
					{
						if (Math.Abs(os[i]) > hs[i])
							far = -1;
						continue;
					}
					float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}

		// Once a frame: each trigger that newly overlaps another collider sends OnTriggerEnter to the
		// scripts of both objects and of their parents.
		internal static void Triggers()
		{
			// No Rigidbody is needed here, unlike Unity, where trigger messages need one on at
			// least one of the two objects.
			List<BoxCollider> boxes = Boxes();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (BoxCollider t in boxes)
				foreach (BoxCollider o in boxes)
				{
					if (!t.isTrigger || o == t || (o.isTrigger && now.Contains((o, t))) || !Overlap(t, o))
						continue;
					now.Add((t, o));
					if (touching.Contains((t, o)))
						continue;
					Enter(t.gameObject, o);
					Enter(o.gameObject, t);
				}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.worldCenter - b.worldCenter, ea = a.extents, eb = b.extents;
			return Math.Abs(d.x) <= ea.x + eb.x && Math.Abs(d.y) <= ea.y + eb.y && Math.Abs(d.z) <= ea.z + eb.z;
		}

		static void Enter(GameObject g, Collider other)
		{
			for (Transform t = g.transform; t != null; t = t.parent)
				t.gameObject.Send("OnTriggerEnter", true, other, false);
		}
	}
}
