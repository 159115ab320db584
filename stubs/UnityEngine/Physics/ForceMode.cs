// Stand-in for UnityEngine's ForceMode (engine, not rebuilt).
namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
}
