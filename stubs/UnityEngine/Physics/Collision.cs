// Stand-in for UnityEngine's Collision (engine, not rebuilt): the other side of a collision entry.
namespace UnityEngine
{
	public class Collision
	{
		internal Collision(Collider other) { collider = other; }

		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
	}
}
