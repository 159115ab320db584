// Stand-in for UnityEngine's AudioClip (engine, not rebuilt): a named sound asset with no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
