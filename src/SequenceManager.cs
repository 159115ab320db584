/*
 * Runs a memory game: it picks a random chain of parts, highlights them one by one in a coroutine,
 * then checks the player's hits in order. Every third completed chain adds a part, up to six, and
 * shortens the delay. A wrong hit flashes every part and resets length, delay and count to their
 * starting values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SequenceManager : MonoBehaviour 
{
	public SequenceParts[] sParts;

	public List<SequenceParts> currentSequenceParts = new List<SequenceParts>();

	private int sequenceLength = 3;

	private int sequencesComplete;

	public Passing_Sequence controller;

	public float displayDelay = 0.7f;

	void Start () 
	{
		SetTargetIndex();
	}

	/// <summary>
	/// Gives each part its array position as targetIndex, which is what SequenceTargetHit compares,
	/// along with a back reference to this manager.
	/// </summary>
	void SetTargetIndex()
	{
		int tempIndex = 0;

		foreach(SequenceParts sp in sParts)
		{
			sp.controller = this;
			sp.targetIndex = tempIndex;
			tempIndex++;
		}
	}

	public void ResetSequenceData ()
	{
		sequencesComplete = 0;
		sequenceLength = 3;
		displayDelay = 0.7f;
	}

	public void ChooseNewSequence(){

		currentSequenceParts.Clear();

		// The loop only forbids picking the same part twice in a row, so at least two parts are
		// needed to fill any chain longer than one.
		int previousNumber = 99;

		while (currentSequenceParts.Count < sequenceLength){
			int randomNumber = Random.Range(0, sParts.Length);
			if (randomNumber != previousNumber){
				currentSequenceParts.Add(sParts[randomNumber]);
				previousNumber = randomNumber;
			}
		}

		StartCoroutine(ShowSequence());
	}


	IEnumerator ShowSequence()
	{
		// With the default 0.7 delay, each wait is 1.75 seconds: one before the first highlight
		// and one after each highlight.
		yield return new WaitForSeconds(displayDelay * 2.5f);

		foreach(SequenceParts part in currentSequenceParts)
		{
			part.HighlightPart();
			yield return new WaitForSeconds(displayDelay * 2.5f);
		}

		controller.HighlightingComplete();

		yield return null;
	}

	void HighlightWrongTarget()
	{
		foreach(SequenceParts part in sParts)
		{
			part.Wrong();
		}

		ResetSequenceData();
	}
	
	public void SequenceTargetHit(int targetIndex)
	{
		// Hits must match the front of the list; a correct hit removes it, so the list empties on
		// success, and a hit before the next chain is chosen is ignored.
		if (currentSequenceParts.Count == 0) return;
		if (targetIndex == currentSequenceParts[0].targetIndex)
		{
			currentSequenceParts[0].QuickHighlight();
			currentSequenceParts.RemoveAt(0);
			
			if (currentSequenceParts.Count == 0)
			{
				Invoke("SequenceComplete", 0.25f);
			}
		}
		else
		{
			GameComplete();
		}
	}

	void GameComplete()
	{
		AudioController.Instance.PlaySound("fail");
		controller.WrongTarget();
		HighlightWrongTarget();
		ResetSequenceData();
	}

	void SequenceComplete(){
		
		AudioController.Instance.PlaySound("sequencecomplete");

		sequencesComplete++;
		controller.CompletedSequence (sequencesComplete);
		
		// For example, after chain 3 the length goes from 3 to 4 and the delay from 0.7 to about
		// 0.6; the delay stops shrinking once it is no longer above 0.4.
		if (sequencesComplete % 3 == 0 && sequenceLength < 6){
			sequenceLength++;
		}

		if (sequencesComplete % 3 == 0 && displayDelay > 0.4f){
			displayDelay -= 0.1f;
		}
	}
}
