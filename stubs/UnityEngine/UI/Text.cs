// Stand-in for UnityEngine.UI's Text (engine, not rebuilt): keeps the string it shows.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
