/*
 * Base component for a ball-kicking mini game. The four ball events are routed through GetAction
 * to whichever BallActions the inspector picks, and most of the hooks they reach are empty
 * virtuals that a subclass overrides. Choosing a player count builds the players list. Turns then
 * move through NextAction and SwitchPlayer, which use attemptCompletionEvent and gameEndCondition
 * to pass the turn, wrap to player 0 or call GameComplete. Scores live per Player and are copied
 * into highScoreOrder and ranked by SortPlayerOrder. Awake wires the GUI, camera and language
 * before the timer, camera and upload helpers are used.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine; 
using UnityEngine.UI;
using SmartLocalization;

public class SimpleMiniGameController : MonoBehaviour
{
	public enum UseWind
	{
		Yes,
		No,
	}


	public enum MultiplayerVariant
	{
		None,
		ShortestTime,
		SuddenDeathKicks,
		
	}

	public enum MultiplayerSortOrder
	{
		Largest,
		Smallest,
	}
	public enum MultiplayerScoreType
	{
		PointsScored,
		TimeTaken
	}
	/// <summary>
	/// Sets how SwitchPlayer and NextAction end the game: Timed and IndividualAttempt end after the
	/// last player's turn, while SeriesOfAttempts ends only once that player's attempts exceed
	/// gameEndCondition.
	/// </summary>
	public enum AttemptCompleteEvent
	{
		Timed,
		IndividualAttempt,
		SeriesOfAttempts
	}
	/// <summary>
	/// Ignore has no case in GetAction, so choosing it makes the event do nothing.
	/// </summary>
	public enum BallActions
	{
		CreateNewBall,
		Ignore,
		CheckCollisionTag,
		IncreaseAttempt,
		EndOfAttempt,
		CustomAction,
		CustomAction2
	}
	public enum NumberOfPlayers
	{
		One,   
		Two,   
		Three,
		Four,
	}

	public QuestionParses questionsController;
	public FxPro fxPro;

	public UseWind useWind = UseWind.No;
	public string gameName;
	public string gameID;

	public string googlePlayLeaderboardID;

	/// <summary>
	/// SetupPlayers gives attemptScores five zero slots, which AddScore fills by attempt number;
	/// timerScore is what CreateScoreList ranks when scoreType is TimeTaken.
	/// </summary>
	[System.Serializable]
	public class Player
	{
		public int totalScore;
		public int playerIndex;
		public int attempts;
		public int convAttempts;
		public float timerScore;
		public List<int> attemptScores = new List<int>();
	}

	[System.Serializable]
	public class ScoreOrder
	{
		public int playerIndex;
		public float score;
	}

	public MultiplayerSortOrder sortOrder;
	public MultiplayerScoreType scoreType;

	public MultiplayerVariant multiplayerVariant;

	public Wind windController;

	[HideInInspector]
	public GUIController gui;
	public NumberOfPlayers numberOfPlayers;

	public float newBallDelay = 0.4f;

	public GameObject ballPrefab;

	/// <summary>
	/// Counts down in whole seconds from gameEndCondition while the timer runs; AddTime raises it.
	/// </summary>
	public float currentEndConditionValue;
	/// <summary>
	/// StartTimer and ResetTimer read this as seconds, while SwitchPlayer and NextAction read it as
	/// an attempt limit, so its meaning depends on attemptCompletionEvent.
	/// </summary>
	public float gameEndCondition = 5f;

	public BallActions onBallFlicked = BallActions.Ignore;
	public BallActions onBallCollided = BallActions.Ignore;
	public BallActions onBallLanded = BallActions.Ignore;
	public BallActions onBallStopped = BallActions.Ignore;

	/// <summary>
	/// BallCollided sets this just before dispatch, so an overridden CheckCollisionObject can
	/// inspect what was hit.
	/// </summary>
	protected GameObject lastCollidedObject;

	public Transform ballStartPosition;

	public int currentPlayerIndex;
	public List<Player> players = new List<Player>();
	public List<ScoreOrder> highScoreOrder = new List<ScoreOrder>();

	public Transform cameraTransform;
	
	[HideInInspector]
	public SmoothFollow2 followScript;

	[HideInInspector]
	public SmoothLookAt lookAtScript;

	public Transform kickingCameraTarget;

	[HideInInspector]
	public Transform ballCameraLookAt;

	public AttemptCompleteEvent attemptCompletionEvent;

	/// <summary>
	/// CreateNewBall is started through Invoke by method name after newBallDelay seconds, so the
	/// override runs later; every other action runs at once.
	/// </summary>
	private void GetAction(BallActions actionTracker)
	{
		switch(actionTracker)
		{
		case BallActions.CreateNewBall:
			Invoke("CreateNewBall", newBallDelay);
			break;
		case BallActions.CheckCollisionTag:
			CheckCollisionObject();
			break;
		case BallActions.IncreaseAttempt:
			IncreaseAttempts();
			break;
		case BallActions.EndOfAttempt:
			AttemptComplete();
			break;
		case BallActions.CustomAction:
			CustomAction();
			break;
		case BallActions.CustomAction2:
			CustomAction2();
			break;
		}

	}

	public virtual void ProgressButtonPushed()
	{
	}

	public virtual void CustomAction()
	{
	}

	public virtual void CustomAction2()
	{
	}
	
	public virtual void BallStoppedCustomAction()
	{
	}

	public virtual void LoadingComplete()
	{
	}

	public virtual void ShowingPlayerScores()
	{
	}

	public virtual void CreateNewBall()
	{
	}

	public virtual void IncreaseAttempts()
	{
	}

	public virtual void CheckCollisionObject()
	{
	}

	public virtual void AttemptComplete()
	{
	}

	public virtual void GameComplete()
	{
	}

	public virtual void PlayerSwitched()
	{
	}

	public virtual void PlayersSelected()
	{
	}

	public virtual void TimerCompleted()
	{
	}

	public virtual void BallFlicked()
	{
		GetAction(onBallFlicked);

	}

	public void BallCollided(GameObject objectCollidedWith)
	{
		lastCollidedObject = objectCollidedWith;
		GetAction(onBallCollided);
	}
	
	public void BallLanded()
	{
		GetAction(onBallLanded);
	}

	public void BallStopped()
	{
		GetAction(onBallStopped);
	}

	public void RoundComplete()
	{
	}

	public void SetControllerOnNewBall(SimpleMiniGameController controller, GameObject ball)
	{
		// A new ball needs its controller set so that its events call back into this component.
		ball.GetComponent<Ball>().SetBallController(controller);
	}



	/// <summary>
	/// FindWithTag for the GUI tag must find an object, or the chained GetComponent call throws.
	/// </summary>
	void Awake()
	{
		GameObject masterAudio = GameObject.FindWithTag("MasterAudio");
		
		// A manager is created only when none is tagged, so the PlaySound call at the end of Awake
		// has one.
		if (masterAudio == null)
		{
			MasterAudio.CreateMasterAudio();
		}

		gui = GameObject.FindWithTag("GUI").GetComponent<GUIController>();

		cameraTransform = GameObject.FindWithTag("MainCamera").GetComponent<Transform>();
		
		if (cameraTransform == null)
		{
			Debug.Log("Couldn't find camera transform");
		}
		
		followScript = cameraTransform.gameObject.GetComponent<SmoothFollow2>();
		lookAtScript = cameraTransform.gameObject.GetComponent<SmoothLookAt>();

		int res = LocalisationController.Instance.ReturnActiveLanguageIdentifier();

		int languageData = DataManager.Instance.GetData(DataManager.DataType.Language);
		// A stored value of 0 picks English and 1 picks Welsh; any other value leaves the language
		// unchanged.
		switch(languageData)
		{
		case 0:
			LocalisationController.Instance.SetLanguageAtStart(LocalisationData.Languages.English);
			break;
		case 1:
			LocalisationController.Instance.SetLanguageAtStart(LocalisationData.Languages.Welsh);
			break;
		default:
			break;
		}
		MasterAudio.PlaySound("bgm_ingame");
	}

	public void GetWindController()
	{
		if (useWind == UseWind.No)
		{
			return;
		}
		
		windController = gameObject.GetComponent<Wind>();
		
		if (windController == null)
		{
			Debug.LogError("Can't Find Wind Controller. Add Component To same gameobject as mini game controller");
		}
	}

	/// <summary>
	/// Moves to the next player, or at the last index decides between ending and wrapping. Example
	/// under SeriesOfAttempts with gameEndCondition 5: 6 attempts ends the game, while 5 wraps to
	/// player 0.
	/// </summary>
	public void SwitchPlayer()
	{
		if (currentPlayerIndex == players.Count - 1)
		{
			if (attemptCompletionEvent == AttemptCompleteEvent.Timed)
			{
				GameComplete();
				gui.ShowGameName();
			}
			else if (attemptCompletionEvent == AttemptCompleteEvent.SeriesOfAttempts)
			{
				if (players[currentPlayerIndex].attempts > gameEndCondition)
				{
					GameComplete();
					gui.ShowGameName();
				}
				else
				{
					currentPlayerIndex = 0;
					PlayerSwitched();

				}
			}
			else if (attemptCompletionEvent == AttemptCompleteEvent.IndividualAttempt)
			{
				GameComplete();
				gui.ShowGameName();
			}
		}
		else
		{
			currentPlayerIndex++;
			PlayerSwitched();
		}
	}

	/// <summary>
	/// Zero-based, so 0 gives One and 4 gives Five; any other value yields an empty string.
	/// </summary>
	public string intToWordEnglish(int intToParse)
	{
		string intToWord = string.Empty;
		
		switch (intToParse)
		{
			case 0:
				intToWord = "One";
				break;
			case 1:
				intToWord = "Two";
				break;
			case 2:
				intToWord = "Three";
				break;
			case 3:
				intToWord = "Four";
				break;
			case 4:
				intToWord = "Five";
				break;
		}
		return intToWord;
	}

	/// <summary>
	/// Uses the same zero-based mapping with localized labels for 0 to 3, while 4 returns the
	/// literal Five.
	/// </summary>
	public string intToWord(int intToParse)
	{
		string intToWord = string.Empty;
		
		switch (intToParse)
		{
		case 0:
			intToWord = LanguageManager.Instance.GetTextValue("label_one");
			break;
		case 1:
			intToWord = LanguageManager.Instance.GetTextValue("label_two");
			break;
		case 2:
			intToWord =  LanguageManager.Instance.GetTextValue("label_three");
			break;
		case 3:
			intToWord =  LanguageManager.Instance.GetTextValue("label_four");
			break;
		case 4:
			intToWord = "Five";
			break;
		}
		return intToWord;
	}



	public void OnePlayer()
	{
		PlayersSelected(NumberOfPlayers.One);
	}

	public void TwoPlayer()
	{
		PlayersSelected(NumberOfPlayers.Two);
	}

	public void ThreePlayer()
	{
		PlayersSelected(NumberOfPlayers.Three);
	}

	public void FourPlayer()
	{
		PlayersSelected(NumberOfPlayers.Four);
	}

    /// <summary>
    /// SetupPlayers runs before the PlayersSelected hook, so an override sees a filled players
    /// list.
    /// </summary>
    void PlayersSelected(NumberOfPlayers pl)
    {
        numberOfPlayers = pl;
        SetupPlayers();
        gui.ShowInGameBG();
        PlayersSelected();
        if (numberOfPlayers == NumberOfPlayers.One)
        {
            gui.SetHighScore();
        }
    }

	/// <summary>
	/// The search starts from 0, so an empty list or all-negative totals return 0.
	/// </summary>
	public int ReturnCurrentHighScore()
	{
		int returnScore = 0;
		
		foreach(Player player in players)
		{
			if (player.totalScore > returnScore)
			{
				returnScore = player.totalScore;
			}
		}
		return returnScore;
	}

	public void RemoveBalls()
	{
		foreach(GameObject ball in GameObject.FindGameObjectsWithTag("Ball"))
		{
			Destroy(ball);
		}
	}

	public void ResetTimer()
	{
		currentEndConditionValue = gameEndCondition;
		gui.UpdateTimer((int)currentEndConditionValue);
	}

	/// <summary>
	/// InvokeRepeating waits 1 second before the first ReduceTime. Example: gameEndCondition 5
	/// shows 5, then counts 4 down to 0, and TimerCompleted fires on the fifth tick.
	/// </summary>
	public void StartTimer()
	{
		currentEndConditionValue = gameEndCondition;
		gui.UpdateTimer((int)currentEndConditionValue);
		InvokeRepeating("ReduceTime", 1f, 1f);
	}

	public void ReduceTime()
	{
		currentEndConditionValue --;
		gui.UpdateTimer((int)currentEndConditionValue);
		
		// The value is truncated before the test, so a remainder such as 0.5 counts as expired.
		if ((int)currentEndConditionValue <= 0)
		{
			CancelInvoke("ReduceTime");
			TimerCompleted();
		}

	}

	public void Retry()
	{
		// Time.timeScale is global and carries into the loaded scene. CancelInvoke drops every
		// pending Invoke on this component, including the timer tick.
		Time.timeScale = 1f;
		CancelInvoke();

		if (AdController.Instance.ShouldShowAds() && ShowAdOnPlayCount())
		{
			AdController.Instance.RequestAd(); 
		}
	
		Application.LoadLevel(gameID);
	}

	public void Quit()
	{
        CancelInvoke();
		MasterAudio.StopAllOfSound("bgm_ingame");
        if (AdController.Instance.ShouldShowAds() && ShowAdOnPlayCount())
        {
            AdController.Instance.RequestAd();
        }

        Application.LoadLevel("gs_mainmenu");
	}

	/// <summary>
	/// Returns true, so ad requests depend only on ShouldShowAds.
	/// </summary>
	bool ShowAdOnPlayCount()
	{ 
        return true;
	}

	public void ShowOnline()
	{
		SocialController.Instance.ShowLeaderboards();
	}

	public void ShowAchievements()
	{
		SocialController.Instance.ShowAchievements();
	}

	/// <summary>
	/// Single-player never changes currentPlayerIndex; under SeriesOfAttempts it calls
	/// PlayerSwitched for the same player until attempts exceed gameEndCondition.
	/// </summary>
	public void NextAction()
	{
		if (numberOfPlayers == NumberOfPlayers.One)
		{
			if (attemptCompletionEvent == AttemptCompleteEvent.Timed || attemptCompletionEvent == AttemptCompleteEvent.IndividualAttempt)
			{
				GameComplete();
			}
			else if (attemptCompletionEvent == AttemptCompleteEvent.SeriesOfAttempts)
			{
				if (players[currentPlayerIndex].attempts > gameEndCondition)
				{
					GameComplete();
				}
				else
				{
					PlayerSwitched();
				}

			}
		}
		else
		{
			// Timed hands the turn on here; neither branch below matches Timed, so nothing more
			// runs for it.
			if (attemptCompletionEvent == AttemptCompleteEvent.Timed && currentPlayerIndex < players.Count())
			{
				SwitchPlayer();
			}

			if (attemptCompletionEvent == AttemptCompleteEvent.IndividualAttempt)
			{
				if(currentPlayerIndex < players.Count())
				{
					SwitchPlayer();
				}
				else
				{
					GameComplete();
				}
			}
			else if (attemptCompletionEvent == AttemptCompleteEvent.SeriesOfAttempts)
			{
				// After the last player of a round, the scoreboard shows and SwitchPlayer runs 4
				// seconds later, either ending the game or wrapping to player 0.
				if (currentPlayerIndex == (players.Count() - 1))
				{
					gui.HideInGameScores();
					gui.HideTimer();
					gui.HideWindicator();
					ShowingPlayerScores();
					gui.ShowGameName();
					CreateScoreList();
					gui.ShowAllGameScores(highScoreOrder);
					Invoke("SwitchPlayer", 4f);
				}
				else
				{
					SwitchPlayer();
				}

			}
		}
	}
	
	public virtual void BallInPosition()
	{
	}

	/// <summary>
	/// Appends one Player per selected count. Each gets five zero attempt slots and an index from 0
	/// upward, which CreateScoreList uses to map scores back to players.
	/// </summary>
	public void SetupPlayers()
	{
		switch(numberOfPlayers)
		{
		case NumberOfPlayers.One:
			players.Add(new Player());
			break;
		case NumberOfPlayers.Two:
			players.Add(new Player());
			players.Add(new Player());
			break;
		case NumberOfPlayers.Three:
			players.Add(new Player());
			players.Add(new Player());
			players.Add(new Player());
			break;
		case NumberOfPlayers.Four:
			players.Add(new Player());
			players.Add(new Player());
			players.Add(new Player());
			players.Add(new Player());
			break;
		}

		foreach(Player player in players)
		{
			player.attemptScores.Add(0);
			player.attemptScores.Add(0);
			player.attemptScores.Add(0);
			player.attemptScores.Add(0);
			player.attemptScores.Add(0);
		}
		
		int index = 0;
		foreach(Player player in players)
		{
			player.playerIndex = index;
			index++;
		}
	}

	public void TargetHit(int value)
	{
		AddPoints(value);
	}

	/// <summary>
	/// The cast drops any fraction, so 2.9 points adds 2.
	/// </summary>
	public void AddPoints(float points)
	{
		players[currentPlayerIndex].totalScore += (int)points;
		gui.UpdateInGameScores();
	}
	
	void Pause()
	{
		gui.ShowPause();
	}

	/// <summary>
	/// Stops the tick, adds the seconds, then restarts with a 2 second first delay, so the next
	/// decrement comes 2 seconds after the banner. Example: 3 seconds left plus 10 gives 13.
	/// </summary>
	public void AddTime(int time)
	{

		CancelInvoke("ReduceTime");
		currentEndConditionValue += time;
		gui.ShowNotificationBanner("ShowAndHideNotificationBanner", LanguageManager.Instance.GetTextValue("label_targetscleared").ToUpper(), LanguageManager.Instance.GetTextValue("label_timeextended").ToUpper());
		gui.UpdateInGameScores();
		gui.UpdateTimer((int)currentEndConditionValue);
		gui.HighlightTimer();
		InvokeRepeating("ReduceTime", 2f, 1f);
	}

	/// <summary>
	/// Writes this attempt's score into the slot of the current attempt, then totals all
	/// five slots. attempts must be 1..5 or the index throws. For example, slots 3,0,5,0,0 give a
	/// total of 8.
	/// </summary>
	public void AddScore(float points)
	{
		Debug.Log("AddScore" + points);
		players[currentPlayerIndex].attemptScores[players[currentPlayerIndex].attempts - 1] = (int)points;
		int tempScore = 0;
		for (int i = 0; i<5; i++)
		{
			tempScore += players[currentPlayerIndex].attemptScores[i];
		}

		players[currentPlayerIndex].totalScore = tempScore;
		gui.UpdateInGameScores();
	}

	/// <summary>
	/// The ball is not linked to this controller here; SetControllerOnNewBall does that.
	/// </summary>
	public GameObject NewBall()
	{
		GameObject newBall = Instantiate(ballPrefab) as GameObject;
		newBall.transform.position = ballStartPosition.position;
		return newBall;
	}

	public void SetWinner()
	{
	}
	
	/// <summary>
	/// Reads the first entry, so highScoreOrder must already be built and sorted; an empty list
	/// throws.
	/// </summary>
	public int WinnerIndex()
	{
		return highScoreOrder[0].playerIndex;
	}
	
	/// <summary>
	/// Ranks highest first and reverses for Smallest. Example: scores 3, 7, 5 give 7, 5, 3, or 3,
	/// 5, 7 for Smallest. OrderByDescending keeps tied players in list order, and the reversal
	/// flips that order.
	/// </summary>
	public void SortPlayerOrder()
	{
		ShowingPlayerScores();
		CreateScoreList();
		List<ScoreOrder> tempScoreOrder = new List<ScoreOrder>(highScoreOrder.OrderByDescending(a => a.score));

		if (sortOrder == MultiplayerSortOrder.Smallest)
		{
			tempScoreOrder.Reverse();
		}
		
		highScoreOrder = tempScoreOrder;
	}

	public void SetFollowDistanceAndHeight(float dist, float height)
	{
		followScript.distance = dist;
		followScript.height = height;
	}

	public void MoveCameraToPos(Vector3 pos)
	{
		cameraTransform.localPosition = pos;
	}

	public void SetCameraFollowState(bool state)
	{
		followScript.enabled = state;
	}

	/// <summary>
	/// Awake fetches the look-at component and it may be absent, so these setters skip when it is
	/// null.
	/// </summary>
	public void SetLookAtState(bool state)
	{
		if (lookAtScript != null)
		{
			lookAtScript.enabled = state;
		}
	}
	
	public void SetCameraLookTarget(Transform target)
	{
		if (lookAtScript != null)
		{
			lookAtScript.target = target;
		}
	}
	
	public void SetCameraFollowTarget(Transform target)
	{
		followScript.target = target;
	}

	/// <summary>
	/// Reports player 0's total, then checks each threshold on its own: a total of 800 reports the
	/// first two achievements.
	/// </summary>
	public void UploadScoreOnline()
	{
		if (SocialController.Instance.IsLoggedIn())
		{
		SocialController.Instance.ReportScore(players[0].totalScore, googlePlayLeaderboardID);

		if (players[0].totalScore >= 500)
		{
			SocialController.Instance.ReportAchievement("YOUR_ACHIEVEMENT_ID_1");
		}
		
		if (players[0].totalScore >= 700)
		{
			SocialController.Instance.ReportAchievement("YOUR_ACHIEVEMENT_ID_2");
		}

		if (players[0].totalScore > 1179)
		{
			SocialController.Instance.ReportAchievement("YOUR_ACHIEVEMENT_ID_3");
		}
	}

	}

	/// <summary>
	/// Reports the given score only, with no achievement checks.
	/// </summary>
	public void UploadScoreOnline(int customScore)
	{
		if (SocialController.Instance.IsLoggedIn())
		{
        SocialController.Instance.ReportScore(customScore, googlePlayLeaderboardID);
		}
    }

	/// <summary>
	/// Rebuilds the list from scratch in players order, taking timerScore or totalScore according
	/// to scoreType.
	/// </summary>
	public void CreateScoreList()
	{
		highScoreOrder.Clear();

		foreach (Player player in players)
		{

			highScoreOrder.Add(new ScoreOrder()
			{
				playerIndex = player.playerIndex,
                score = scoreType == MultiplayerScoreType.TimeTaken ? player.timerScore : player.totalScore
			});
		}
	}

	void Update()
	{
	}
}
