// Stand-in for UnityEngine's Collider (engine, not rebuilt): the shape that Physics tests.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		internal abstract Vector3 worldCenter { get; }

		// Distance along the unit direction d at which a ray from o enters the shape.
		internal abstract bool Cast(Vector3 o, Vector3 d, out float t);
	}
}
