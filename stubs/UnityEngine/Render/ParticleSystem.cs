// Stand-in for UnityEngine's ParticleSystem (engine, not rebuilt): emits nothing, keeps its play state.
// Like Unity's it comes with a renderer.
namespace UnityEngine
{
	[RequireComponent(typeof(Renderer))]
	public class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying => playing;

		public void Play() { playing = true; }
	}
}
