// Stand-in for UnityEngine's Renderer (engine, not rebuilt): it draws nothing and keeps what the code sets.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material sharedMaterial;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		// As in Unity, the first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (sharedMaterial == null || sharedMaterial.owner != this)
					sharedMaterial = new Material(sharedMaterial) { owner = this };
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}
}
