// Stand-in for the MasterAudio sound library (outside code, not rebuilt): a plain stand-in with no
// audio device. It keeps which sound groups are playing and logs each sound started.
using System.Collections.Generic;
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
	static MasterAudio instance;
	HashSet<string> playing = new HashSet<string>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>Makes the scene's audio object, tagged "MasterAudio".</summary>
	public static void CreateMasterAudio()
	{
		GameObject o = new GameObject();
		o.name = "MasterAudio";
		o.tag = "MasterAudio";
		o.AddComponent<MasterAudio>();
	}

	public static void PlaySound(string sType)
	{
		if (instance == null) CreateMasterAudio();
		instance.playing.Add(sType);
		Debug.Log("sound: " + sType);
	}

	public static void StopAllOfSound(string sType)
	{
		if (instance != null) instance.playing.Remove(sType);
	}

	public static bool IsSoundGroupPlaying(string sType)
	{
		return instance != null && instance.playing.Contains(sType);
	}
}
