using UnityEngine;

/// <summary>
/// Controller of the passing targets game. It starts ShowTargets' rounds, gives each pass a new
/// ball, scores the targets the ball hits and ends the game when the round timer (single player)
/// or each player's rounds (multiplayer) run out.
/// </summary>
public class Passing_Targets : SimpleMiniGameController
{
	public ShowTargets showTargets;
	public int[] roundTimers = new int[10];		//Seconds for each round in single player, by round

	GameObject ballInPlay;

	public override void LoadingComplete()
	{
		gui.ShowPlayerSelectScreen();
	}

	public override void PlayersSelected()
	{
		gui.StartCountdown();
	}

	//Called by the GUI as its countdown completes, and again for each next player
	void StartGame()
	{
		gui.SetScoreDescription("label_score");
		gui.UpdateInGameScores();
		gui.ShowInGameScores();
		showTargets.StartNewGame(showTargets.newPositionsDelay);
		CreateNewBall();
	}

	//The next player's count of hits starts from none
	public override void PlayerSwitched()
	{
		showTargets.ClearAll();
		StartGame();
	}

	public override void CreateNewBall()
	{
		if (ballInPlay != null)
		{
			Destroy(ballInPlay);
		}

		ballInPlay = NewBall();
		SetControllerOnNewBall(this, ballInPlay);
		ballInPlay.GetComponent<Ball>().SetupBall();
	}

	//Each pass taken in single player counts towards the passing accuracy
	public override void BallFlicked()
	{
		base.BallFlicked();

		if (numberOfPlayers == NumberOfPlayers.One)
		{
			PlayerPrefs.SetInt("stat_passing", PlayerPrefs.GetInt("stat_passing") + 1);
		}
	}

	//The round timer starts again from value; 0 means no timer
	public void SetNewTimerValue(int value)
	{
		CancelInvoke("ReduceTime");

		if (value > 0)
		{
			gameEndCondition = value;
			StartTimer();
		}
	}

	//A ball's first hit on a target scores it and counts towards the round
	public override void CheckCollisionObject()
	{
		Target target = lastCollidedObject.GetComponent<Target>();

		if (target != null && ballInPlay.tag == "Ball")
		{
			ballInPlay.tag = "DeadBall";
			target.controller.TargetHit(target.value);
			showTargets.TargetHit();
		}
	}

	public override void TimerCompleted()
	{
		GameComplete();
	}

	//A multiplayer player's rounds are done: after the banner the next player plays, or the game ends
	public override void CustomAction2()
	{
		Invoke("SwitchPlayer", 2f);
	}

	public override void GameComplete()
	{
		CancelInvoke();
		Destroy(ballInPlay);
		gui.HideInGameScores();

		if (numberOfPlayers == NumberOfPlayers.One)
		{
			gui.MiniGameEnded();
		}
		else
		{
			StartCoroutine(gui.ShowWinnerScreen());
		}
	}
}
