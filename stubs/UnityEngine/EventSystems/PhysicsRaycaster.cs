// Stand-in for UnityEngine.EventSystems' PhysicsRaycaster (engine, not rebuilt): on a camera, it lets the
// EventSystem reach the objects whose enabled colliders lie under the pointer, where no interface object is.
namespace UnityEngine.EventSystems
{
	public class PhysicsRaycaster : MonoBehaviour
	{
	}
}
