// Stand-in for UnityEngine's Rigidbody (engine, not rebuilt): moved by Physics.Simulate each fixed step.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		Vector3 accel, kick, spinAccel, spinKick;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			Add(ref accel, ref kick, force, mode);
		}

		// Torque turns the body as if its inertia were its mass.
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			Add(ref spinAccel, ref spinKick, torque, mode);
		}

		void Add(ref Vector3 perSecond, ref Vector3 atOnce, Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Force) perSecond += f / mass;
			else if (mode == ForceMode.Acceleration) perSecond += f;
			else if (mode == ForceMode.Impulse) atOnce += f / mass;
			else atOnce += f;
		}

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				ConstantForce cf = GetComponent<ConstantForce>();
				if (cf != null && cf.enabled) accel += cf.force / mass;
				if (useGravity) accel += Physics.gravity;
				velocity = (velocity + kick + accel * dt) * Mathf.Clamp01(1f - drag * dt);
				angularVelocity = (angularVelocity + spinKick + spinAccel * dt) * Mathf.Clamp01(1f - angularDrag * dt);
				transform.position += velocity * dt;
				float w = angularVelocity.magnitude;
				if (w > 0f)
					transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
			}
			accel = kick = spinAccel = spinKick = Vector3.zero;
		}
	}
}
