// Stand-in for UnityEngine's ConstantForce (engine, not rebuilt): its rigidbody adds the force each fixed step.
namespace UnityEngine
{
	[RequireComponent(typeof(Rigidbody))]
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}
}
