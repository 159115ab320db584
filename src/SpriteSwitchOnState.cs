using UnityEngine;
using UnityEngine.UI;

public class SpriteSwitchOnState : MonoBehaviour {

	public enum SwitchState{On,Off};

	[System.Serializable]
	public class SwitchList{
		public Image spritesToSwitch;
		public Sprite[] stateSprites;
	}

	public DataManager.DataType stateToTrack;
	public SwitchList[] switchList;
	/// <summary>
	/// Used directly as an index into every stateSprites array, so each array needs an entry for
	/// every value GetData can return.
	/// </summary>
	private int currentState;
	
	// Use this for initialization
	void Start () {
		GetCurrentState();
		// Reads the state before subscribing, so the sprites are correct even if no change event
		// ever fires.
		SubscribeToStateChange();
	}
	
	private void SubscribeToStateChange()
	{
		switch (stateToTrack) {
		case DataManager.DataType.CombinedAudioState :
			AudioController.CombinedAudioStateChanged += GetCurrentState;
			break;
		case DataManager.DataType.MusicState :
			AudioController.MusicStateChanged += GetCurrentState;
			break;
		case DataManager.DataType.SFXState :
			AudioController.SFXStateChanged += GetCurrentState;
			break;
		}
	}
	
	/// <summary>
	/// Must unsubscribe from the same event that was subscribed in Start. Changing stateToTrack at
	/// runtime would leave the old subscription attached to a destroyed object.
	/// </summary>
	void OnDestroy () {
		switch (stateToTrack) {
		case DataManager.DataType.CombinedAudioState :
			AudioController.CombinedAudioStateChanged -= GetCurrentState;
			break;
		case DataManager.DataType.MusicState :
			AudioController.MusicStateChanged -= GetCurrentState;
			break;
		case DataManager.DataType.SFXState :
			AudioController.SFXStateChanged -= GetCurrentState;
			break;
		}
	}
	
	public void GetCurrentState()
	{
		//run through all tracked items for this sprite and get the current value for each of these items tracked.
		currentState = DataManager.Instance.GetData(stateToTrack);
		//run through all items to see how the button visuals should behave.
		SetSprites();
	}
	
	/// <summary>
	/// Sets the sprites without reading DataManager, and the next change event overwrites this
	/// value.
	/// </summary>
	public void SetNewState(int newState)
	{
		currentState = newState;
		//run through all items to see how the button visuals should behave.
		SetSprites();
	}
	
	private void SetSprites()
	{
		foreach (SwitchList item in switchList) {
			//now we have each object to adjust
			item.spritesToSwitch.sprite = item.stateSprites[currentState];
		}
	}
}
