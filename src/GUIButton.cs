using UnityEngine;

/// <summary>
/// GUI Button. Controls its functionality
/// </summary>
public class GUIButton : MonoBehaviour {
	
	public string methodToInvoke;

	public GameObject receiver;

	public ReceiverPreset receiverPreset;

	public AudioSource buttonAudio;

	private Collider buttonCollider;

	public bool shouldUnpause = false;

	public bool dontAnimate;
	
	public enum ReceiverPreset {
		None,
		GameController,
		GUIController
	}
	
	void PlayButtonAudio() {
		if(buttonAudio != null) {
			buttonAudio.Play();
		}
	}
	
	void Awake () {
		this.buttonCollider = this.collider;
		// None keeps whatever receiver was assigned in the Inspector.
		switch(receiverPreset) {
		case ReceiverPreset.GameController:
			this.receiver = GameObject.FindWithTag("GameController");
			break;
		
		case ReceiverPreset.GUIController:
			this.receiver = GameObject.FindWithTag("GUIController");
			break;
		}
	}
	
	private void SendSignal() {
		this.receiver.SendMessage(this.methodToInvoke);
	}
	
	private void ReEnableCollider() {
		this.collider.enabled = true;
	}
	
	public void ButtonHit() {
		// Set before the Invoke calls because Invoke runs on scaled time, so while timeScale is 0
		// the delayed calls never fire: a button that stays paused sends its signal at once.
		if(shouldUnpause) Time.timeScale = 1;
		// Unless paused, the collider stays off for one second so repeated taps cannot send the signal twice.
		this.collider.enabled = Time.timeScale == 0;
		Invoke("ReEnableCollider", 1);
		if(!dontAnimate) LeanTween.scale(gameObject, new Vector3(0.4f, 0.4f, 0.4f), 0.7f).setEase(LeanTweenType.punch);
		if(Time.timeScale == 0) SendSignal(); else Invoke("SendSignal", 0.1f);
		
		PlayButtonAudio();
	}
}
