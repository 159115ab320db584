// Stand-in for UnityEngine's BoxCollider (engine, not rebuilt): a box turned and scaled with its transform.
namespace UnityEngine
{
	/// <summary>
	/// Tests rays against the box's three turned slabs; a ray starting inside the box gets a
	/// negative entry and misses.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 worldCenter => transform.TransformPoint(center);

		internal void Shape(out Vector3[] axes, out float[] half)
		{
			Quaternion q = transform.rotation;
			Vector3 s = transform.lossyScale;
			axes = new[] { q * Vector3.right, q * Vector3.up, q * Vector3.forward };
			half = new[] { Mathf.Abs(size.x * s.x) / 2f, Mathf.Abs(size.y * s.y) / 2f, Mathf.Abs(size.z * s.z) / 2f };
		}

		internal override bool Cast(Vector3 o, Vector3 d, out float t)
		{
			Vector3[] u;
			float[] h;
			Shape(out u, out h);
			Vector3 c = worldCenter - o;
			float near = float.MinValue, far = float.MaxValue;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				float e = Vector3.Dot(u[i], c), f = Vector3.Dot(u[i], d);
				if (Mathf.Abs(f) < 1e-6f)
				{
					if (Mathf.Abs(e) > h[i]) return false;
					continue;
				}
				float t1 = (e - h[i]) / f, t2 = (e + h[i]) / f;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			t = near;
			return near <= far && near >= 0f;
		}
	}
}
