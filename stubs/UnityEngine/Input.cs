// Stand-in for UnityEngine's Input and KeyCode (engine, not rebuilt): the mouse (button 0) and keys that Host feeds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static Vector3 pos;
		internal static bool want, cur, prev;
		internal static HashSet<KeyCode> wantKeys = new HashSet<KeyCode>(), curKeys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();

		internal static void NextFrame()
		{
			prev = cur; cur = want;
			prevKeys = curKeys; curKeys = new HashSet<KeyCode>(wantKeys);
		}
		internal static void Clear()
		{
			pos = Vector3.zero; want = cur = prev = false;
			wantKeys.Clear(); curKeys.Clear(); prevKeys.Clear();
		}

		public static Vector3 mousePosition => pos;
		/// <summary>
		/// Only button 0 is tracked; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && cur;
		public static bool GetMouseButtonDown(int button) => button == 0 && cur && !prev;
		public static bool GetMouseButtonUp(int button) => button == 0 && !cur && prev;

		public static bool GetKeyDown(KeyCode key) => curKeys.Contains(key) && !prevKeys.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !curKeys.Contains(key) && prevKeys.Contains(key);
		public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
		public static bool GetKeyUp(string name) => GetKeyUp(Key(name));

		// Unity's key names: "p", "space", "return", "escape" ...
		internal static KeyCode Key(string name) =>
			(KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}

	/// <summary>
	/// The values are sequential here, unlike Unity, where Space, Return, Escape and the letters
	/// carry their character codes.
	/// </summary>
	public enum KeyCode
	{
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}
}
