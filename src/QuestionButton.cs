/*
 * Drives one answer button through the Available, Pushed and Unavailable states. ButtonPushed
 * accepts a press only while the button is available, the controller's gameEndCondition is above
 * 0.5 and no answer is selected yet. The Pushed state hands buttonIndex to the GUI controller's
 * AnswerBridge; the button is then blocked and a press sound plays. Backplate sprites show
 * availability or a correct or wrong result.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class QuestionButton : MonoBehaviour 
{
	public StateSprites stateSprites;
	public int buttonIndex;
	public Text buttonText;
	public Image btnBackplate;
	public ButtonState state;

	public GUIController guiController;
	public Kicking_Conversions controller;

	public GameObject buttonBlocker;

	public Sprite correctBackplate;
	public Sprite wrongBackplate;

	public enum ButtonState
	{
		Available,
		Pushed,
		Unavailable
	}
	
	[Serializable]
	public class StateSprites
	{
		public Sprite available;
		public Sprite pushed;
		public Sprite unavailable;
	}

	public void SetNewButtonState(ButtonState newState)
	{
		state = newState;
		DetermineBehaviour();
	}
	
	private void DetermineBehaviour()
	{
		switch (state)
		{
			case ButtonState.Available:
				buttonBlocker.SetActive(false);
				SetBackplateSprite(stateSprites.available);
				break;
			
			case ButtonState.Pushed:
				ProcessAnswer();
				break;
			
			// Unavailable changes nothing here, so the blocker and sprite keep whatever they last
			// showed.
			case ButtonState.Unavailable:
				break;

		}
	}

	void ProcessAnswer()
	{
		guiController.AnswerBridge(buttonIndex);
	}
		
	public void SetBackplateSprite(Sprite sp)
	{
		btnBackplate.sprite = sp;
	}
	
	public void SetButtonText(string t)
	{
		buttonText.text = t.ToUpper();
	}
	
	public void SetCorrectBackplate()
	{
		SetBackplateSprite(correctBackplate);
	}
	
	public void SetWrongBackplate()
	{
		SetBackplateSprite(wrongBackplate);
	}
	
	public void ButtonPushed()
	{
		if (state == ButtonState.Available && controller.gameEndCondition > 0.5f && guiController.answerSelected == false)
		{
			SetNewButtonState(ButtonState.Pushed);
			buttonBlocker.SetActive(true);
			MasterAudio.PlaySound("s_btn_press");
		}
	}
}
