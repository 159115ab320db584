using UnityEngine;

/// <summary>
/// Controller of the passing sequence game. SequenceManager shows a chain of targets; once it has
/// been shown the player gets balls to hit them in order. A completed chain scores and the next one
/// is shown; a wrong target ends the player's run.
/// </summary>
public class Passing_Sequence : SimpleMiniGameController
{
	public SequenceManager sequenceManager;

	GameObject ballInPlay;
	bool chainShown;							//Balls are given only once the chain has been shown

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
		sequenceManager.ChooseNewSequence();
	}

	public override void PlayerSwitched()
	{
		StartGame();
	}

	public void HighlightingComplete()
	{
		chainShown = true;
		CreateNewBall();
	}

	public override void CreateNewBall()
	{
		if (ballInPlay != null)
		{
			Destroy(ballInPlay);
		}

		if (chainShown)
		{
			ballInPlay = NewBall();
			SetControllerOnNewBall(this, ballInPlay);
			ballInPlay.GetComponent<Ball>().SetupBall();
		}
	}

	//The score is the number of chains completed. The next chain comes a second later, once
	//SequenceManager has lengthened and sped it up
	public void CompletedSequence(int count)
	{
		chainShown = false;
		players[currentPlayerIndex].totalScore = count;
		gui.UpdateInGameScores();
		Invoke("StartGame", 1f);
	}

	//After the wrong target shows, the next player plays, or the game ends
	public void WrongTarget()
	{
		chainShown = false;
		Invoke("SwitchPlayer", 2f);
	}

	public override void GameComplete()
	{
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
