// Stand-in for UnityEngine's SphereCollider (engine, not rebuilt): radius scaled by the largest scale axis.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 worldCenter => transform.TransformPoint(center);

		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		internal override bool Cast(Vector3 o, Vector3 d, out float t)
		{
			Vector3 m = o - worldCenter;
			float b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - worldRadius * worldRadius;
			t = -b - Mathf.Sqrt(Mathf.Max(0f, b * b - c));
			return c > 0f && b * b - c >= 0f && t >= 0f;
		}
	}
}
