// Stand-in for UnityEngine's LayerMask (engine, not rebuilt).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct LayerMask
	{
		// The project's layers: Unity's built-in ones and the project's own at 8 and 9.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "pfx_back", "pfx_front" };

		int mask;
		public int value { get => mask; set => mask = value; }

		public static implicit operator int(LayerMask m) => m.mask;
		public static implicit operator LayerMask(int i) => new LayerMask { mask = i };

		// -1 for a name the project does not define.
		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
	}
}
