// Stand-in for UnityEngine.UI's Image (engine, not rebuilt): keeps its sprite and fill amount.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1f;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
}
