// Stand-in for UnityEngine's AnimationCurve (engine, not rebuilt).
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
	}
}
