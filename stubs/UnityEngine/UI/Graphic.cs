// Stand-in for UnityEngine.UI's Graphic (engine, not rebuilt): an interface graphic's colour and
// whether the EventSystem's raycast may hit it. Nothing is drawn.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}
}
