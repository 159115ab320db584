// Stand-in for UnityEngine's Material (engine, not rebuilt): the colour and texture offset the code sets.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		internal Renderer owner;

		// Copies source; with none it is a plain white material.
		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
		}
	}
}
