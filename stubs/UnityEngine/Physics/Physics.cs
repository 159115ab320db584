// Stand-in for UnityEngine's Physics (engine, not rebuilt): raycasts against box and sphere colliders, and a plain
// fixed step that moves rigidbodies and sends trigger and collision entries.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity);
		}

		// The nearest enabled collider that the ray enters within maxDistance; a ray starting inside a collider misses it.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = ray.direction.normalized;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float t;
				if (c.enabled && c.Cast(ray.origin, d, out t) && t <= maxDistance)
				{
					maxDistance = t;
					hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + d * t };
				}
			}
			return hitInfo.collider != null;
		}

		// One fixed step: bodies move, solid overlaps push the moving bodies out, new overlaps are sent as entries.
		public static void Simulate(float step)
		{
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				body.Step(step);
			Collider[] all = Object.FindObjectsOfType<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider, bool)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					bool trigger = a.isTrigger || b.isTrigger;
					bool movA = ra != null && !ra.isKinematic, movB = rb != null && !rb.isKinematic;
					// As in Unity: a trigger needs a rigidbody on either side, a collision a moving one.
					if (!a.enabled || !b.enabled || ra != null && ra == rb || (trigger ? ra == null && rb == null : !movA && !movB))
						continue;
					Vector3 n;
					float depth;
					if (!Overlap(a, b, out n, out depth))
						continue;
					now.Add((a, b));
					if (!trigger)
					{
						float share = movA && movB ? depth / 2f : depth;
						if (movA) PushOut(ra, -n, share);
						if (movB) PushOut(rb, n, share);
					}
					if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
						entered.Add((a, b, trigger));
				}
			touching = now;
			foreach (var (a, b, trigger) in entered)
			{
				if (trigger)
				{
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					a.gameObject.SendMessage("OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		// Moves the body out along dir and stops its speed into the other collider (no bounce); friction slows
		// what is left of it while they touch.
		static void PushOut(Rigidbody body, Vector3 dir, float depth)
		{
			body.transform.position += dir * depth;
			float into = Vector3.Dot(body.velocity, dir);
			if (into < 0f)
				body.velocity = (body.velocity - dir * into) * 0.9f;
		}

		// Whether two colliders overlap; n points from a towards b, depth is how far they reach into each other.
		static bool Overlap(Collider a, Collider b, out Vector3 n, out float depth)
		{
			if (a is SphereCollider && b is BoxCollider)
			{
				bool o = Overlap(b, a, out n, out depth);
				n = -n;
				return o;
			}
			Vector3 d = b.worldCenter - a.worldCenter;
			n = Vector3.up;
			depth = 0f;
			SphereCollider sb = b as SphereCollider;
			if (a is SphereCollider sa)
			{
				float dist = d.magnitude;
				if (dist > 0f) n = d / dist;
				depth = sa.worldRadius + sb.worldRadius - dist;
				return depth > 0f;
			}
			Vector3[] ua;
			float[] ha;
			((BoxCollider)a).Shape(out ua, out ha);
			if (sb != null)
			{
				// The sphere's centre against the closest point of the box, or the nearest face when it is inside.
				Vector3 closest = a.worldCenter, face = Vector3.up;
				float gap = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float s = Vector3.Dot(d, ua[i]);
					closest += ua[i] * Mathf.Clamp(s, -ha[i], ha[i]);
					if (ha[i] - Mathf.Abs(s) < gap)
					{
						gap = ha[i] - Mathf.Abs(s);
						face = s < 0f ? -ua[i] : ua[i];
					}
				}
				Vector3 off = b.worldCenter - closest;
				float dist = off.magnitude;
				if (dist > 0f) { n = off / dist; depth = sb.worldRadius - dist; }
				else { n = face; depth = sb.worldRadius + gap; }
				return depth > 0f;
			}
			// Two boxes: separating axes (the faces of both and their edge crossings), the least overlap giving the push.
			Vector3[] ub;
			float[] hb;
			((BoxCollider)b).Shape(out ub, out hb);
			var axes = new List<Vector3>(ua);
			axes.AddRange(ub);
			foreach (Vector3 x in ua)
				foreach (Vector3 y in ub)
				{
					Vector3 c = Vector3.Cross(x, y);
					if (c.sqrMagnitude > 1e-6f) axes.Add(c.normalized);
				}
			depth = float.MaxValue;
			foreach (Vector3 axis in axes)
			{
				float dist = Vector3.Dot(d, axis), o = Reach(ua, ha, axis) + Reach(ub, hb, axis) - Mathf.Abs(dist);
				if (o <= 0f) return false;
				if (o < depth) { depth = o; n = dist < 0f ? -axis : axis; }
			}
			return true;
		}

		static float Reach(Vector3[] u, float[] h, Vector3 axis)
		{
			return h[0] * Mathf.Abs(Vector3.Dot(u[0], axis)) + h[1] * Mathf.Abs(Vector3.Dot(u[1], axis)) + h[2] * Mathf.Abs(Vector3.Dot(u[2], axis));
		}
	}
}
