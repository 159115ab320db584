// Stand-in for UnityEngine's Rigidbody (engine, not rebuilt): moved by Physics.Simulate each fixed step.
namespace UnityEngine
{
	/// <summary>
	/// Each step integrates gravity and ConstantForce, then applies drag and spin; kinematic bodies
	/// stay put.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		Vector3 accel;

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				ConstantForce cf = GetComponent<ConstantForce>();
				if (cf != null && cf.enabled) accel += cf.force / mass;
				if (useGravity) accel += Physics.gravity;
				velocity = (velocity + accel * dt) * Mathf.Clamp01(1f - drag * dt);
				angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
				transform.position += velocity * dt;
				float w = angularVelocity.magnitude;
				if (w > 0f)
					transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
			}
			accel = Vector3.zero;
		}
	}
}
