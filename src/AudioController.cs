using UnityEngine;

/// <summary>
/// Plays the game's sounds through MasterAudio and keeps the saved audio states; each toggle saves
/// its state through DataManager and raises its event for the buttons showing it.
/// </summary>
public class AudioController : MonoBehaviour
{
	public delegate void OnAudioStateChanged();
	public static event OnAudioStateChanged CombinedAudioStateChanged;
	public static event OnAudioStateChanged MusicStateChanged;
	public static event OnAudioStateChanged SFXStateChanged;

	static AudioController instance = null;
	public static AudioController Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject o = new GameObject();
				instance = o.AddComponent<AudioController>();
				o.name = "AudioController";
				DontDestroyOnLoad(o);
			}
			return instance;
		}
	}

	public void PlaySound(string groupName)
	{
		MasterAudio.PlaySound(groupName);
	}

	public void ToggleAudio()
	{
		Toggle(DataManager.DataType.CombinedAudioState);
		if (CombinedAudioStateChanged != null)
			CombinedAudioStateChanged();
	}

	public void ToggleMusic()
	{
		Toggle(DataManager.DataType.MusicState);
		if (MusicStateChanged != null)
			MusicStateChanged();
	}

	public void ToggleSFX()
	{
		Toggle(DataManager.DataType.SFXState);
		if (SFXStateChanged != null)
			SFXStateChanged();
	}

	// States are 0 or 1, saved to disk at once so they are read back at the next run.
	void Toggle(DataManager.DataType state)
	{
		DataManager.Instance.SaveData(state, 1 - DataManager.Instance.GetData(state));
		DataManager.Instance.WriteDataToDisk();
	}
}
