// Stand-in for UnityEngine's SpriteRenderer (engine, not rebuilt): keeps its sprite and colour.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
