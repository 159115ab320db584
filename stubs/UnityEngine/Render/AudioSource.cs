// Stand-in for UnityEngine's AudioSource (engine, not rebuilt): sounds nothing, keeps its clip and play state.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		public bool isPlaying => playing;

		public void Play() { playing = true; }

		public void Stop() { playing = false; }
	}
}
