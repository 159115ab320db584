/*
 * Runs the target-passing rounds. Each round places a fixed number of targets, each at one of two
 * spots, and counts hits; the last hit of a round advances the round and lays out new positions.
 * Single player sets a timer per round from roundTimers and increments a saved hit stat.
 * Multiplayer has no timer, shows a round counter and ends after maxMultiplayerRounds. Obstacles
 * are cloned into free spots on some rounds, up to three.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using Players = SimpleMiniGameController.NumberOfPlayers;

public class ShowTargets : MonoBehaviour {

	private GUIController gui;

	public List<Transform> targetObjects;
	public List<Transform> avoidanceObjects;

	public List<positionGroup> targetPositions = new List<positionGroup>();
	
	private List<Target> targetScripts = new List<Target>();
	private List<Target> avoidanceScripts = new List<Target>();
	
	List<Target> usedTargets = new List<Target>();
	
	public SimpleMiniGameController controller;
	public Passing_Targets targetController;

	public int roundsCompleted;
	/// <summary>
	/// Rounds per multiplayer game; with 1, clearing the first round ends the game.
	/// </summary>
	int maxMultiplayerRounds = 1;

	[System.Serializable]
	public enum TargetsToDisplay
	{
		Targets,
		TargetsAndAvoidance
	}

	public TargetsToDisplay targetsToDisplay;

	public int numberOfObstaclesPerRound;


	public List<Transform> availableObstaclePositions = new List<Transform>();
	List<Transform> usedObstaclePositions = new List<Transform>();
	public List<GameObject> obstacles = new List<GameObject>();


	/// <summary>
	/// Must not exceed the counts of targetObjects, targetScripts or targetPositions, since
	/// ChooseNewPositions indexes all three with the same i.
	/// </summary>
	public int numberOfTargetsPerRound = 5;
	public int targetsHit;

	public int newPositionsDelay = 10;


	[System.Serializable]
	public class positionGroup
	{
		public List<Transform> positions = new List<Transform>();
	}

	void Start () 
	{
		gui = controller.gui;
		foreach (var target in targetObjects)
		{
			Target tempTargetScript = target.gameObject.GetComponent<Target>();
			tempTargetScript.controller = this.controller;
			targetScripts.Add(tempTargetScript);
		}
		
		foreach (var target in avoidanceObjects)
		{
			avoidanceScripts.Add(target.gameObject.GetComponent<Target>());
		}
	}

	public GUIController ReturnGUIController(){
		return gui;
	}
	
	public void StartNewGame (int delay)
	{
		if (controller.numberOfPlayers == Players.One)
		{
			// roundTimers is indexed by roundsCompleted, so it needs an entry for each round that
			// is started.
			targetController.SetNewTimerValue(targetController.roundTimers[roundsCompleted]);
		}
		else
		{
			targetController.SetNewTimerValue(0); // no timer when multiplayer
		}
		newPositionsDelay = delay;
		ChooseNewPositions();
		// Spots taken by obstacles go back to the free list so this game can reuse them.
		ClearUsedObstacles();
		// NewTargetPositions repeats every delay seconds, starting after one delay; it only clears
		// the used targets and the hit count.
		InvokeRepeating("NewTargetPositions", newPositionsDelay, newPositionsDelay);
		if (controller.numberOfPlayers != Players.One)
		{
			if (gui != null)
			{
				gui.UpdateTimer((roundsCompleted+1) + " " +  LanguageManager.Instance.GetTextValue("label_of") + " " + maxMultiplayerRounds.ToString());
			}
		}
	}

	void ChooseNewPositions()
	{	
		if (controller.numberOfPlayers == Players.One && roundsCompleted < 10)
		{
			targetController.SetNewTimerValue(targetController.roundTimers[roundsCompleted]);
		}

		if (targetsToDisplay == TargetsToDisplay.Targets)
		{
			for (int i = 0; i < numberOfTargetsPerRound; i++)
			{
				targetObjects[i].position = GetNewTargetPosition(i).position;
				targetObjects[i].GetComponent<Target>().PositionShadow();
				usedTargets.Add(targetScripts[i]);
			}	
		}


		if (obstacles.Count < 3)
		{
			if (controller.numberOfPlayers == Players.One)
			{
				// Single player adds an obstacle on rounds 2, 4, 6 and so on, while multiplayer
				// adds one on every round from 1; the outer check stops spawning once three exist.
				if (roundsCompleted >= 1 && roundsCompleted % 2 == 0)
				{
					CreateAvoidanceObstacle();		
					SetMovingTargets();
				}	
			}
			else
			{
				if (roundsCompleted >= 1)
				{
					CreateAvoidanceObstacle();
					SetMovingTargets();
				}
			}
		}
	}

	public int[] movingTargetsOnRounds = new int[0];


	void SetMovingTargets()
	{
	}

	public void TargetHit()
	{
		targetsHit++;
		
		// The sound group name carries the hit number, so the third hit plays "targetpoints3".
		AudioController.Instance.PlaySound("targetpoints" + targetsHit);

		if (controller.numberOfPlayers == Players.One)
		{
			int count = PlayerPrefs.GetInt("stat_passing_good"); // hit counter
			count++;
			PlayerPrefs.SetInt("stat_passing_good", count);
		}

		if (targetsHit == numberOfTargetsPerRound)
		{
			roundsCompleted++;
			
			if (controller.numberOfPlayers == Players.One)
			{
				targetsHit = 0;
				ClearAll();
				controller.AddTime (0);
				Invoke("ChooseNewPositions", 2.0f);
			}
			else
			{
				if (roundsCompleted < maxMultiplayerRounds)
				{
					// Shows the next round 1-based, so after clearing round 1 of 3 the label reads
					// 2, then the localized "of", then 3.
					gui.UpdateTimer((roundsCompleted+1) + " " +  LanguageManager.Instance.GetTextValue("label_of") + " " + maxMultiplayerRounds.ToString());
					ClearAll();
					Invoke("ChooseNewPositions", 0.75f);
				}
				else
				{
					gui.ShowNotificationBanner("ShowAndHideNotificationBanner", LanguageManager.Instance.GetTextValue("label_targetscleared").ToUpper(), null);
					// Here roundsCompleted equals maxMultiplayerRounds, so the label shows the
					// final round before the counter resets to 0 for the next game.
					gui.UpdateTimer((roundsCompleted) + " " +  LanguageManager.Instance.GetTextValue("label_of") + " " + maxMultiplayerRounds.ToString());
					controller.CustomAction2();
					RemoveObstacles();
					roundsCompleted = 0;
				}
			}
		}
	}
	
	void CreateAvoidanceObstacle()
	{
		if (availableObstaclePositions == null)
		{
			return;
		}
		
		int randomAvoidance = Random.Range(0, availableObstaclePositions.Count); // select from available positions
		
		Debug.Log(randomAvoidance);
		
		int randomObjectNumber = Random.Range(0, avoidanceObjects.Count); // select from avoidance objects list
		
		Debug.Log(randomObjectNumber);
		
		GameObject tempObject = Instantiate(avoidanceObjects[randomObjectNumber].gameObject) as GameObject;
		tempObject.transform.position = availableObstaclePositions[randomAvoidance].position;
		obstacles.Add (tempObject);
		tempObject.SetActive(true);
		
		// The chosen spot moves from the free list to the used list, so no two obstacles share a
		// spot until ClearUsedObstacles returns it.
		usedObstaclePositions.Add(availableObstaclePositions[randomAvoidance]);
		
		availableObstaclePositions.RemoveAt(randomAvoidance);
	}
	
	Transform GetNewTargetPosition(int i)
	{
		// The integer Range excludes its maximum, so this picks 0 or 1; each positionGroup needs
		// at least two transforms.
		int randomPosition = Random.Range(0, 2);
		return targetPositions[i].positions[randomPosition];
	}

	void NewTargetPositions ()
	{
		ResetUsedPositions();
	}

	void Stop()
	{
		CancelInvoke("NewTargetPositions");
		ClearAll();
	}

	void RemoveObstacles()
	{
		foreach (var avoidance in obstacles)
		{
			// Obstacles are deactivated rather than destroyed, and the list is cleared so the
			// three-obstacle limit starts over.
			avoidance.SetActive(false);
		}	
		obstacles.Clear();
	}
	
	void ResetUsedPositions ()
	{
		ClearAll();
	}

	public void ClearAll()
	{
		usedTargets.Clear();
		
		targetsHit = 0;
	}

	void ClearUsedObstacles()
	{
		foreach (var obstacle in usedObstaclePositions)
		{
			availableObstaclePositions.Add(obstacle);
		}
		
		usedObstaclePositions.Clear();

	}

	void Update () 
	{	
	}
}
