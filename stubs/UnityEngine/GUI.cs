// Stand-in for UnityEngine's immediate-mode GUI and GUILayout (engine, not rebuilt). Nothing is
// drawn; a button answers true in the OnGUI of the frame the left mouse button is released inside
// its rectangle. GUI coordinates start top-left. GUILayout places its items from the top-left
// corner in each OnGUI: one row of 20 px per item, or side by side between BeginHorizontal and
// EndHorizontal, each item 8 px per character plus 8 px wide.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public static class GUILayout
	{
		static int horizontal;
		static float x, y;

		// Each OnGUI call starts the layout again at the top-left corner.
		static GUILayout() { Host.beforeOnGUI += () => x = y = horizontal = 0; }

		static Rect Next(string text)
		{
			Rect r = new Rect(x, y, text.Length * 8 + 8, 20);
			if (horizontal > 0) x += r.width;
			else y += r.height;
			return r;
		}

		public static void Label(string text) { Next(text); }
		public static bool Button(string text) { return GUI.Button(Next(text), text); }

		public static void BeginHorizontal() { horizontal++; }

		public static void EndHorizontal()
		{
			if (--horizontal == 0) { x = 0; y += 20; }
		}
	}
}
