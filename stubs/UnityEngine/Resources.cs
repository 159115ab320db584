// Stand-in for UnityEngine's Resources, TextAsset and Sprite (engine, not rebuilt): reads the Resources folder beside
// the assembly (a text file is a TextAsset, a .png a Sprite of its pixel size) and the prefabs the host registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Load checks registered prefabs first, then files beside the assembly. Those files are
	/// indexed once by lowercase path without extension and cached per path. A png's size comes
	/// from its header's big-endian width and height.
	/// </summary>
	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, string> files;

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (prefabs.TryGetValue(path, out GameObject p))
				return typeof(Component).IsAssignableFrom(systemTypeInstance) ? p.GetComponent(systemTypeInstance)
					: systemTypeInstance.IsInstanceOfType(p) ? p : null;
			Object a = Asset(path);
			return systemTypeInstance.IsInstanceOfType(a) ? a : null;
		}

		static Object Asset(string path)
		{
			if (cache.TryGetValue(path, out Object o)) return o;
			if (files == null)
			{
				string dir = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources");
				files = new Dictionary<string, string>();
				if (Directory.Exists(dir))
					foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
						files[Path.ChangeExtension(Path.GetRelativePath(dir, f), null).Replace('\\', '/').ToLowerInvariant()] = f;
			}
			if (!files.TryGetValue(path.ToLowerInvariant(), out string file)) return null;
			if (file.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
			{
				byte[] b = File.ReadAllBytes(file);
				int W(int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
				o = new Sprite { rect = new Rect(0f, 0f, W(16), W(20)) };
			}
			else o = new TextAsset { text = File.ReadAllText(file) };
			o.name = Path.GetFileNameWithoutExtension(file);
			return cache[path] = o;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Rect textureRect => rect;
	}
}
