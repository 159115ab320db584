// Stand-in for UnityEngine's AudioSource (engine, not rebuilt): sounds nothing, keeps its play state.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying => playing;

		public void Play() { playing = true; }
	}
}
