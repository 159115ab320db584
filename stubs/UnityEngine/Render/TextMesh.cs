// Stand-in for UnityEngine's TextMesh (engine, not rebuilt): keeps its text and colour.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}
}
