using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine.UI;

//Main Game Controller for the Kicking Conversions Mini Game
public class Kicking_Conversions : SimpleMiniGameController
{
	public Transform[] cinematicCameraPositions;				//Used to have a pan across ball when ball is in air and far away

	public List<Transform> kickingPositions_easy = new List<Transform>();	//List used to store the easy kicking locations
	public List<Transform> kickingPositions_med = new List<Transform>();	//List used to store the intermediate kicking locations
	public List<Transform> kickingPositions_hard = new List<Transform>();	//List used to store the difficult kicking locations

	public List<MultiplayerData> multiplayerData = new List<MultiplayerData>(); //List used to store the multiplayer data so both players have the same kicking position and wind direction for each of the five kicks

	GameObject ballInPlay;										//A reference to the ball GameObject
	float cameraDistance;										//Used to store the start distance of the camera in order to reset the camera back after cinematic camera has been used
	float cameraHeight;											//Used to store the start height of the camera in order to reset the camera back after cinematic camera has been used

	public GameObject scoreParticle;							//The particle effect to use when score

	public List<int> playerCombos = new List<int>();			//Used to stop the multiplier carried over into a new player if the other had not completed their 5 kicks

	public delegate void OnMultiplierChanged(int multiplier);
	public event OnMultiplierChanged MultiplierChanged;			//A delegate and event to monitor if the wind need to be changed based on the user completing a previous combo

	public bool gameStarted;									//Bool used to prevent game acting prior to GameStart
	Transform kickingPos;										//Stores a reference to the transform used for the football to sit while kicking
	Ball ballInPlayController;									//Stores a reference to the ball in play controller
	Transform ballInPlayTransform;								//Stores a reference to the ball in playe transform component
	Transform kickCameraTarget;									//Stores a reference to the target the camera should move to when kicking the ball
	Transform kickCameraLookAt;									//Stores a reference to the target the camera should be looking at when kicking
	bool ballFlicked;											//Bool used to zoom camera out when using kick cam
	float startYPos;											//Stores the start height of the camera when using a kick camera in order to zoom out and back in during kick action
	Camera gameCamera;											//Reference to the camera in the scene

	public string[] goodText;									//String[] used to show good texts
	public string[] badText;									//String[] used to show bad text

	public GameObject grassParticle;							//Particle effect of a cylinder of grass used to give appearance of great wind

	public Transform cinematicCameraTransform;					//Transform that is used to show the in game scores

	public Text distanceText;									//The text that shows the approximate kicking distance for the user to see

	public Transform posts;										//The posts around the goal the ball must move between

	public Transform hitLocationTransform;						//Transform used to spawn dust particle when ball passes between posts
	public ParticleSystem hitlocationPFX;						//Dust particle effect spawned when ball passes between posts
	public Transform missLocationTransform;						//Transform used to spawn confetti particle when ball misses goal
	public ParticleSystem misslocationPFX;						//Confetti particle effect spawned when ball passes between posts

    int difficulty;												//Int holding the final difficulty for the next question - usually based on amount of question answered

	int currentQuestionCorrectAnswer;							//Int used to track the correct anwer out of possible 4 answers in next question

	public bool time;											//Bool used to track whether the time should be decrease as it will only be after a question has been answered that time could start to decrease
	public RectTransform timerObject;							//The timer object along the bottom of the screen

	bool flashingTimer;											//Bool used to track if the timer should be flashing

	public StarTrigger starBonus;								//Reference to the Star Trigger object used to play the star animation and trigger the bonus
	
	bool bonusApplied;											//Bool used to track if bonus has been applied into time so to not apply a time bonus again if the ball is kicked before the end of the time bonus animation and enters the star trigger collider again
	
	int correctAnswers;											//Tracks the amount of correct answers that have been given

	public bool gameComplete;									//Bool used to track if the game has ended

	int correctAnswersInARow;									//Int used to track the amount of answers in a row that the user has answered for getting a great game achievement
	
	int starBonusInRound;										//Int used to track the amount of stars user has passed through in one round for getting a great game achievement

	void Start()
	{
		// Subscribes to InputManager's static event. The matching removal in OnDestroy keeps it
		// from calling into a destroyed controller.
		InputManager.onFlickOutsideSwipeArea += FlickOutOfSwipeArea;

		ShowingPlayerScores();

		#region Setup Questions Controller
		// A controller tagged "Questions" already in the scene is reused. Only when none exists is
		// one created from the Resources prefab.
		if (questionsController == null)
		{
			GameObject questions = GameObject.FindWithTag("Questions");

			if (questions != null)
			{
				questionsController = questions.GetComponent<QuestionParses>();
			}
			else
			{
				GameObject questionObj = Instantiate(Resources.Load("QuestionsController")) as GameObject;
				questionsController = questionObj.GetComponent<QuestionParses>();
			}
		}
		#endregion
	}

	//Override of the the SimpleMiniGameController LoadingComplete
	public override void LoadingComplete()
	{
        // The scene must contain an object tagged "Posts", or this line throws.
        posts = GameObject.FindWithTag("Posts").transform;
        cameraDistance   = followScript.distance;
		cameraHeight     = followScript.height;
        gameCamera       = cameraTransform.gameObject.camera;

		CheckPlayCount();
	}

	/* Controls whether up to request a tutorial or move on to single player
	 * Also records the play count to be recorded as an achievement
	 */ 
	void CheckPlayCount()
	{
		// Read before the increment, so the tutorial appears only when the stored count is 0. The
		// saved and reported count includes this play; for example, the first play stores 1.
		int playCount = questionsController.ReturnPlayCount();

		if (playCount == 0)
		{
			ShowTutorialPanels();
		}
		else
		{
			OnePlayer();
		}

		questionsController.IncreasePlayCount();
		playCount++;

		DataManager.Instance.SaveData(DataManager.DataType.PlayCount, playCount);

		AnalyticsController.Instance.SubmitEvent("PlayCount", playCount);
	}

	//Control to make the tutorial panels appear - called from CheckPlayCount to show tutorial on first play
	void ShowTutorialPanels()
	{
		gui.StartTutorial();
	}

	//Called to hide the tutorial panels after the user clicks the tutorial continue button
	public void CloseTutorialPanel()
	{
		gui.HideTutorial();
	}

	//Override of the SimpleMiniGameController CustomAction2
	public override void CustomAction2()
	{
		// Records the height at the moment of the flick, used as the reference for the camera rise
		// in Update.
		startYPos = cameraTransform.position.y;

		ballFlicked = true;

		//Hide distance as the football could travel a potentially different distance if the user turns their camera prior to the ball flicking so it would be misleading
		gui.HideDistance(); 
	}

	//Called as a cinematic camera pan where the camera is loed to concentrate on a point on the ball - controlled in the update
    IEnumerator ChooseCinematicCamera()
    {
    	//decide randomly on a 1 in 3 chance whether or not to do a cinematic shot - after initial chance then check is not analysed again per kick
        int cinematicCameraRoll = UnityEngine.Random.Range(0, 3);
        // Range(0, 3) yields 0, 1 or 2, so this is a 1 in 3 chance.
        if (cinematicCameraRoll == 2)
        {
	        //delay the camera action slightly so the input manager can receive its flick drop first and disable input while the ball is travelling - otherwise input scripts may get dirty inputs
            yield return new WaitForSeconds(1.5f);

            //do not play the cinematic camera is ball is closer than 12 units away from the posts
            float dist = Vector3.Distance(ballInPlayTransform.position, posts.position);
            // Checked after the wait, since the ball may have moved close to the posts or been
            // retagged in the meantime.
            if (dist > 12 && ballInPlay.tag == "Ball")
            {
                int roll = UnityEngine.Random.Range(0, cinematicCameraPositions.Length);
                cameraTransform.position = cinematicCameraPositions[roll].position;
                cameraTransform.LookAt(ballInPlayTransform.position);
                lookAtScript.target = ballInPlayTransform;
                lookAtScript.enabled = true;
            }
        }
    }

    //Called to reset the camera position i.e. after a kick or crowd/failing animation
    void ResetCamera()
    {
        ballFlicked           = false;
        gameCamera.fieldOfView = 60.0f;
    }

	//Override of the SimpleMiniGameControler ProgressButtonPushed
    public override void ProgressButtonPushed()
    {
        NewBallInPlay();
    }

    //Called after the Player Details, ingame scores anf get-ready labels
    public void ShowQuestion()
    {
    	//if the remaining game time is greater than 1 then show the next question - prevents false attempt chance being given
    	if (gameEndCondition > 1)
    	{
    		gui.ShowPauseButton();

    		if (flashingTimer)
    		{
    			// Restarts the heartbeat for a new question if the timer was already in its last
    			// 10 seconds.
    			MasterAudio.PlaySound("heartbeat");
    		}

    		Debug.Log("Create Question");

	        ResetCamera();

	        time = numberOfPlayers == NumberOfPlayers.One;

	        gui.HideNotificationBanner();

	        //dynamically adjust questions based on the level of difficulty
	        if (correctAnswers <= 4)
	        {
	            difficulty = 0;
	        }
	        else if (correctAnswers <= 7)
	        {
	            difficulty = 1;
	        }
	        else if (correctAnswers > 7)
	        {
	            difficulty = 2;
	        }

	        QuestionParses.Question question = questionsController.ReturnQuestion(difficulty);

	        string q = question.question;

	        List<string> whichAnswerGetsCorrect   = new List<string>();
	        whichAnswerGetsCorrect.Add(string.Empty);
	        whichAnswerGetsCorrect.Add(string.Empty);
	        whichAnswerGetsCorrect.Add(string.Empty);
	        whichAnswerGetsCorrect.Add(string.Empty);

	        // Random.Range with ints excludes the maximum, so the correct answer lands in slot 0
	        // to 3. The button index passed to ProcessAnswer is compared against this value.
	        currentQuestionCorrectAnswer = UnityEngine.Random.Range(0, whichAnswerGetsCorrect.Count);
	        whichAnswerGetsCorrect[currentQuestionCorrectAnswer] = question.correctAnswer;

	        int rand;

	        for (int i = 0; i < question.incorrectAnswers.Count; i++)
	        {
	            string tempString = question.incorrectAnswers[i];
	            // Swaps each wrong answer with a random one at or after it, with i itself
	            // included. This shuffles the list in place, so the question object's own list
	            // order changes.
	            rand = UnityEngine.Random.Range(i, question.incorrectAnswers.Count);

	            question.incorrectAnswers[i] = question.incorrectAnswers[rand];
	            question.incorrectAnswers[rand] = tempString;
	        }

	        // Fills the slots still left empty, in order, with the shuffled wrong answers. With
	        // more than three wrong answers the extras find no empty slot and are left out. With
	        // fewer, the remaining slots stay empty.
	        for (int i = 0; i < question.incorrectAnswers.Count; i++)
	        {
	            for (int j = 0; j < whichAnswerGetsCorrect.Count; j++)
	            {
	                if (whichAnswerGetsCorrect[j].Length == 0)
	                {
	                    whichAnswerGetsCorrect[j] = question.incorrectAnswers[i];
	                    break;
	                }
	            }
	        }

	        gui.ShowQuestion(q, whichAnswerGetsCorrect);
    	}
    	else //else if no time left, then go to the game complete sequence
    	{
			// Zeroes the remaining time and empties the bar before completion, so neither shows a
			// leftover fraction.
			gameEndCondition = 0;
			gui.UpdateFill(0,30);
			time = false;
    		GameComplete();
    	}
    }

    //Called once an answer is submitted and it's outcome is known
    //i - is the button index selected, and used to compare agaisnt answer
    public IEnumerator ProcessAnswer(int i)
    {
        if (i == currentQuestionCorrectAnswer)
        {
            MasterAudio.PlaySound("seq1");

            correctAnswers++;
            correctAnswersInARow++;

        	CheckCorrectAnswerRun();

            MasterAudio.StopAllOfSound("heartbeat");

            yield return StartCoroutine(gui.ShowCorrect(i)); //wait while gui shows correct animation
            
            yield return new WaitForSeconds(0.75f);

			NextAttempt(); //call next attempt
        }
        else
        {
        	// A wrong answer resets the run but does not start a kick. The player stays on the
        	// question.
        	correctAnswersInARow = 0;

        	MasterAudio.PlaySound("Wrong");

            StartCoroutine(gui.ShowWrong(i)); //play wrong action
        }
    }

    //Called as an action wehn an answer is correct to see if an achievement for a number of correct answers in a row should be awarded
    void CheckCorrectAnswerRun()
    {
    	if(SocialController.Instance.IsLoggedIn())
     	{
    		// Exact matches, so each achievement is reported only when the run reaches that count.
    		// Nothing is reported while logged out.
    		if (correctAnswersInARow == 3)
    		{
    			SocialController.Instance.ReportAchievement("ACHIEVEMENT_GREAT_RUN_3_ID");
    		}

    		if (correctAnswersInARow == 5)
    		{
    			SocialController.Instance.ReportAchievement("ACHIEVEMENT_GREAT_RUN_5_ID");
    		}

    		if (correctAnswersInARow == 10)
    		{
    			SocialController.Instance.ReportAchievement("ACHIEVEMENT_GREAT_RUN_10_ID");
    		}
    	}
    }

    //Controls the actions required when the ingame scores are shown - usually called whilst a ball is passing through the posts after the kicking animation
    public override void ShowingPlayerScores()
    {
        Destroy(ballInPlay);

        ballFlicked = false;

        SetLookAtState(false);

        SetCameraFollowState(false);

        //place the camera back to the far start position
        cameraTransform.position = cinematicCameraTransform.position;
        cameraTransform.rotation = cinematicCameraTransform.rotation;
    }

    //Used to create a new ball in scene and setup as appropriate
    void NewBallInPlay()
    {
        gui.UpdateInGameScores();
        gui.ShowInGameScores();
        gui.ShowWindicator();

        // The aiming view uses 70 degrees. ResetCamera restores 60 for questions.
        gameCamera.fieldOfView = 70.0f;

        //Create a new ball in play
        ChooseNewKickingPosition();
        
        ballInPlay = NewBall();
        ballInPlayTransform = ballInPlay.transform;

        // The ball is moved to the kicking spot before the controller is attached to it.
        ballInPlayTransform.position = kickingPos.position;
        SetControllerOnNewBall(this, ballInPlay);
        
        ballInPlayController = ballInPlay.GetComponent<Ball>();

        float distToPost = Vector3.Distance(ballInPlay.transform.position, posts.position);
        // Scales the straight-line distance by 1 + 1/2.6 (about 1.385) for display. For example,
        // 26 units becomes 26 + 10 = 36 and shows as "36". The "00" format rounds to a whole
        // number and pads single digits, so 5 shows as "05".
        distToPost += (distToPost / 2.6f);

        distanceText.text = distToPost.ToString("00");
        
        ballInPlayController.SetupBall();

        // A collected bonus brings the star back for the next ball and clears the flag, so it is
        // shown once per bonus.
        if (bonusApplied)
        {
            ShowBonus();
        }
    }
    
    void ShowBonus()
    {
        bonusApplied = false;
        starBonus.Show();
    }

    //Once the ball has been repositioned then set-up the camera looks and state
    public override void BallInPosition()
    {
        kickCameraLookAt            = ballInPlayController.cameraLookAt;
        
        cameraTransform.position = ballInPlayController.cameraTarget.position;
        cameraTransform.rotation = ballInPlayController.cameraTarget.rotation;

        cameraTransform.LookAt(kickCameraLookAt);
        
        SetLookAtState(true);
    }

    //Override of the SimpleMiniGameController method CreateNewBall
    public override void CreateNewBall()
    {
        ballFlicked = false;

        if (ballInPlay != null)
        {
            Destroy(ballInPlay);
        }

        // Each player's kicks are counted against gameEndCondition. The first player to reach it
        // ends the game for everyone.
        if (numberOfPlayers != NumberOfPlayers.One)
        {
            //if the players attempts is greater than the game end condition then end the game
            if (players[currentPlayerIndex].attempts >= gameEndCondition)
            {
                GameComplete();
            }
            else //else display it is next players turn and continue
            {
                gui.HideWindicator();

                // attempts holds kicks already taken, so +1 shows the kick about to be taken. For
                // example, after 2 kicks it reads "3 of" the limit.
                gui.UpdateTimer((players[currentPlayerIndex].attempts + 1).ToString() + " " + LanguageManager.Instance.GetTextValue("label_of") + " " + gameEndCondition.ToString());

                // PlayerReady is called by name on the gui object, so renaming it there breaks
                // this call without an error.
                gui.Invoke("PlayerReady", 1.75f);
            }
        }
        else //single player so skip the screen display for next player
        {
            NewBallInPlay();

            // Single player draws new wind for every kick. Multiplayer wind is instead preset per
            // kick in ChooseNewKickingPosition.
            windController.SetWind();
        }
    }
    
    //Blank override not required for this game
    public override void IncreaseAttempts()
    {
    	
    }

    //Controls the actions required for the game once it has been completed
    public override void GameComplete()
    {
    	if (gameComplete) return; gameComplete = true;

        AnalyticsController.Instance.SubmitEvent("PlayComplete", questionsController.ReturnPlayCount());

        AnalyticsController.Instance.SubmitEvent("Score", players[currentPlayerIndex].totalScore);

        gui.HidePauseButton();
        gui.HideNotificationBanner();
        MasterAudio.StopAllOfSound("heartbeat");

        // Balls are cleared first. ShowingPlayerScores then destroys the ball in play and returns
        // the camera to the score view.
        RemoveBalls();

        ShowingPlayerScores();

        if (numberOfPlayers == NumberOfPlayers.One)
        {
            gui.HideQuestionsForGameComplete();
            gui.HideInGameScores();
            gui.HideWindicator();
            gui.HideTimer();
            gui.MiniGameEnded();
        }
        else
        {
            // The winner screen is delayed 0.5 s so the camera move and hidden UI settle first.
            Invoke("ShowWinnerScreen", 0.5f);
        }
    }
    
    //Blank override for the kicking conversions
    public override void CheckCollisionObject()
    {

    }

    //Blank override for the kicking conversions
	public override void AttemptComplete()
	{

	}

	//Called to control what is shown when player wins
    void ShowWinnerScreen()
    {
        StartCoroutine(gui.ShowWinnerScreen());
    }

	//Override of the SimpleMiniGameController CustomAction - hides the in game scores
    public override void CustomAction()
    {
        gui.HideInGameScores();
    }
    
    //Controls what is done when the player is switched - determines whether to end the game as each player has 5 kicks or to move onto the next user if the current player has not completed 5 kicks
    public override void PlayerSwitched()
    {
        // Player details are shown only if the new current player still has kicks left.
        // NextAttempt always runs, and CreateNewBall ends the game when they do not.
        if (players[currentPlayerIndex].attempts < gameEndCondition)
        {
        	DisplayPlayerDetails();
        }

        NextAttempt();
    }

    //Called when the ball is flicked but it did not travel within the boundaries of the swipe area at the bottom of the screen
    void FlickOutOfSwipeArea()
    {
    }
    
    //Varation on the simga method - used to spawn some grass at the balls position based on the current wind factor
	void ThrowGrass()
	{
		GameObject spawnedGrass = Instantiate(grassParticle) as GameObject;
		Transform grassTransform = spawnedGrass.transform;

		grassTransform.transform.position = ballInPlay.transform.position;
		// Spawns the grass 0.2 units to the side of the ball so it is not hidden inside it.
		grassTransform.Translate(Vector3.right * 0.2f);
		
        spawnedGrass.GetComponent<GrassParticle>().SetWindValue(windController.wind);
	}

    //Controls where the new kicking position should be
	void ChooseNewKickingPosition()
	{
		if (numberOfPlayers == NumberOfPlayers.One)
		{
			// Single player tiers by kicks taken: 0 to 3 easy, 4 to 7 medium, 8 and up hard.
			if (players[currentPlayerIndex].convAttempts <= 3)
			{
				kickingPos = kickingPositions_easy[UnityEngine.Random.Range(0, kickingPositions_easy.Count)];
			}
			else if (players[currentPlayerIndex].convAttempts >= 4 && players[currentPlayerIndex].convAttempts <= 7)
			{
				kickingPos = kickingPositions_med[UnityEngine.Random.Range(0, kickingPositions_med.Count)];
			}
			else
			{
				kickingPos = kickingPositions_hard[UnityEngine.Random.Range(0, kickingPositions_hard.Count)];
			}
		}
		else //multiplayer so get the five location which has been setup into an array (pre-determined)
		{
            // Indexed by kick number, so kick n uses the same position and wind for every player.
            // convAttempts must stay below multiplayerData.Count.
            kickingPos = multiplayerData[players[currentPlayerIndex].convAttempts].kickingPos;
            windController.PresetWind(multiplayerData[players[currentPlayerIndex].convAttempts].windDirection);
		}
	}
    
    //Controls what occurs when a new attemt is required - remove all balls (at the very least it is to remove the players ball who previously kicked) and create new ball
    void NextAttempt()
    {
        RemoveBalls();

        CreateNewBall();
    }

    //Override of the SimpleMiniGameController method PlayersSelected
	public override void PlayersSelected()
	{
		Debug.Log("Player Selected");

		if (numberOfPlayers == NumberOfPlayers.One)
		{
            //When in single player mode, this fixes bug of more than 1 added to combo on while first attempt is waiting to begin
            for (int i = 0; i < players.Count; i++)
            {
                playerCombos.Add(0);
            }
		}
        
        Invoke("DisplayPlayerDetails", 0.3f);

		gui.StartCountdown();
	}

    //Controls the actions required if the ball fails to go between the posts
    public IEnumerator Fail()
    {
        missLocationTransform.position = ballInPlayTransform.position;
        misslocationPFX.Play();

        gui.DisableProgressButton();
        gui.HideInGameScores();
        gui.HideWindicator();

        yield return new WaitForSeconds(1.25f);

        gui.ShowNotificationBanner("ShowAndHideNotificationBanner", LanguageManager.Instance.GetTextValue(badText[UnityEngine.Random.Range(0, badText.Length)]).ToUpper(), string.Empty);

        // In single player, attempts counts misses and acts as lost lives. In multiplayer it is
        // also raised on success, so it counts every kick taken.
        players[currentPlayerIndex].attempts++;

		if (numberOfPlayers == NumberOfPlayers.One)
		{
			if (MultiplierChanged != null)
			{
				// Raised before the combo is cleared, so listeners receive the length of the run
				// that just ended.
				MultiplierChanged(playerCombos[currentPlayerIndex]);
			}
			
            playerCombos[currentPlayerIndex] = 0;
			
            // Lives shown are 3 minus misses. For example, one miss shows 2. The guard stops the
            // display going below 0.
            if (3 - players[currentPlayerIndex].attempts >= 0)
            {
				gui.UpdateTimer(3 - players[currentPlayerIndex].attempts);
            }
            
			AddKickStat();
		}
		else
		{
            // In multiplayer a miss advances the kick number. In single player it does not, so
            // after a miss the next kick is drawn from the same tier.
            players[currentPlayerIndex].convAttempts++;
		}

        // ShowQuestion, DisplayPlayerDetails, ShowWinnerScreen and ApplyPoints are invoked by
        // name. Renaming any of them silently stops these calls.
        Invoke(numberOfPlayers == NumberOfPlayers.One ? "ShowQuestion" : "NextAction", 1);
    }

    //The time bonus is fired if the ball passes through a star - called from the star script on trigger collision
    public void AddTime(float timeToAdd)
    {
        bonusApplied = true;
        
        // Capped at 30 to match the full bar passed to UpdateFill. For example, 25 + 10 gives 30,
        // not 35.
        gameEndCondition += numberOfPlayers == NumberOfPlayers.One ? timeToAdd : 0;
        
        if (gameEndCondition > 30)
        {
            gameEndCondition = 30;
        }

        gui.UpdateFill(gameEndCondition, 30);

        if (flashingTimer)
        {
            StopFlash();
        }

        // A score of 0 marks a star bonus. Success then shows the fixed bonus banner and adds
        // nothing to totalScore, but it still counts a kick and combo.
        StartCoroutine(Success(0));

        starBonusInRound++;

        CheckStarBonusCount();
    }

    //Called as a time bonus star is passed through to see if an achievemnt should be awarded for a number of star bonus in a row
    void CheckStarBonusCount()
    {
    	if(SocialController.Instance.IsLoggedIn())
    	{
    		// Exact matches, so each achievement is reported only as the round's star count
    		// reaches that value.
    		if (starBonusInRound == 1)
    		{
    			SocialController.Instance.ReportAchievement("ACHIEVEMENT_GREAT_HITS_1_ID");
    		}

    		if (starBonusInRound == 3)
    		{
    			SocialController.Instance.ReportAchievement("ACHIEVEMENT_GREAT_HITS_3_ID");
    		}

    		if (starBonusInRound == 5)
    		{
    			SocialController.Instance.ReportAchievement("ACHIEVEMENT_GREAT_HITS_5_ID");
    		}
    	}
    }

    //Controls the actions required if the ball does pass through the goal posts
    public IEnumerator Success(int score)
    {
        hitLocationTransform.position = ballInPlayTransform.position;
        hitlocationPFX.Play();

        if (numberOfPlayers == NumberOfPlayers.One)
		{
			playerCombos[currentPlayerIndex]++;

			AddKickStat();
            AddSuccessfulKick();
        }
		else
		{
            players[currentPlayerIndex].attempts++;
        }

        players[currentPlayerIndex].totalScore += score;

        gui.UpdateInGameScores();
        gui.DisableProgressButton();
        
        if (score == 0)
        {
            gui.ShowNotificationBanner("ShowNotificationBanner", "GREAT! \n + 10 SECONDS", string.Empty);
        }
        else
        {
            gui.ShowNotificationBanner("ShowNotificationBanner", goodText[UnityEngine.Random.Range(0, goodText.Length)].ToUpper(), string.Empty);
        }

        yield return new WaitForSeconds(1.25f);
        
        gui.HideInGameScores();
        gui.HideWindicator();
        Invoke(numberOfPlayers == NumberOfPlayers.One ? "ShowQuestion" : "NextAction", 1);
    
		// Raised after the 1.25 s wait but before ShowQuestion runs 1 s later. This means the next
		// ChooseNewKickingPosition sees the new count.
		players[currentPlayerIndex].convAttempts++;
    }

    //Controls the stat for a successful kick - called as (on a kick, there is the 'kicking stat and the 'successful stat')
    void AddSuccessfulKick()
    {
    	// PlayerPrefs.GetInt returns 0 for a missing key, so the first stored value becomes 1.
    	int attempts = PlayerPrefs.GetInt("stat_conversions_good");

    	attempts++;

    	PlayerPrefs.SetInt("stat_conversions_good", attempts);
    }

    //Used in a single player mode only where a player has 3 lives - used as 1/3, 2/3 per kick from single player
    void AddKickStat()
    {
    	int attempts = PlayerPrefs.GetInt("stat_conversions");

    	attempts++;

    	PlayerPrefs.SetInt("stat_conversions", attempts);
    }

    //Called when an answer is submitted to show the button animation
    public void AnswerSubmitted(int index)
    {
        StartCoroutine(gui.AnimateButtonToCentre(index));
    }

    //Called as the countdown timer completes on load in order to start the game - can be called when multiplayer is selected or when single player countdown completes
    void StartGame()
    {
        if(AdController.Instance.ShouldShowAds())
        {
            AdController.Instance.RequestAdmobInterstitial();
        }
        
        //If time to show wind, then create the game wind based on number fo players for the chosen game
        if (useWind == UseWind.Yes)
        {
            if (windController == null)
            {
                GetWindController();
            }

            windController.SetWind();
        }

        gui.SetScoreDescription("label_score");

        if (numberOfPlayers != NumberOfPlayers.One)
        {
            ChooseMultiplayerPositions();
            // Multiplayer sets its own gameEndCondition here. The single player value comes from
            // the base controller.
            gameEndCondition = 5;
            gui.SetTimerDescription("label_round");
        }
        else
        {
    		gui.SetTimerDescription("label_lives");
        }

        gui.UpdateTimer(3 - players[currentPlayerIndex].attempts);
        
        RemoveBalls();

        ShowQuestion();

        gameStarted = true;
    }

    void DisplayPlayerDetails()
    {
        if (numberOfPlayers != NumberOfPlayers.One)
        {
            string player = LanguageManager.Instance.GetTextValue("label_player").ToUpper() + " " + intToWord(currentPlayerIndex).ToUpper();
            gui.ShowNotificationBanner("ShowNotificationBanner", player, null);
        }
        else
        {
            gui.HideNotificationBanner();
        }

        gui.UpdateInGameScores();
    }

    void ChooseMultiplayerPositions()
    {
        // Only tops the list up to five entries. Entries already present, such as ones set in the
        // inspector, are kept rather than regenerated.
        while (multiplayerData.Count < 5)
        {
            MultiplayerData data   = new MultiplayerData();
            data.kickingPos        = GetNewKickingPos();
            windController.SetWind();
            data.windDirection     = windController.GetWindData();

            multiplayerData.Add(data);
        }
    }

    Transform GetNewKickingPos()
    {
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            return kickingPositions_med[UnityEngine.Random.Range(0, kickingPositions_med.Count)];
        }
        else
        {
            return kickingPositions_hard[UnityEngine.Random.Range(0, kickingPositions_hard.Count)];
        }
    }

    public void ShowPositionCamera(Vector3 ballPos)
    {
        Invoke("ApplyPoints", 1.5f);
    }

    void OnDestroy()
    {
        InputManager.onFlickOutsideSwipeArea -= FlickOutOfSwipeArea;
    }

    void FlashTimer()
    {
        MasterAudio.PlaySound("heartbeat");
        LeanTween.color(timerObject, Color.white, 0.5f).setLoopPingPong();
    }

    void StopFlash()
    {
        MasterAudio.StopAllOfSound("heartbeat");
        flashingTimer = false;
        gui.StopTimerFlash();
    }

	//Used to control cinematic camera and to move timer bar according to game end countdown
    void Update()
    {
    	if (time) //based on time, then progress the timer bar child item (and start the timer flashing if 10 seconds remaining)
    	{
            // Counts down in seconds. Flashing starts once when 10 or fewer remain. StopFlash
            // clears flashingTimer, so after a time bonus the flash can start again.
            gameEndCondition -= 1 * Time.deltaTime;
    		gui.UpdateFill(gameEndCondition, 30);
	        if (gameEndCondition <= 10 && !flashingTimer)
	        {
	            flashingTimer = true;
                FlashTimer();
	        }

    		if (gameEndCondition <= 0)
    		{
    			// Cleared before GameComplete so the countdown does not call GameComplete again on
    			// later frames.
    			time = false;
    			GameComplete();
    		}
    	}

    	if (ballFlicked) //if we want a cinematic, move the camera up slightly as the ball is zoomed in until back at start position
    	{
	        if (cameraTransform.position.y > startYPos - 7)
	        {
	            // Per-second rates. For example, 2 s after the flick the camera has risen 0.2
	            // units and the field of view has dropped 6 degrees, from 70 to 64.
	            cameraTransform.Translate(Vector3.up * 0.1f * Time.deltaTime);
	            gameCamera.fieldOfView -= 3 * Time.deltaTime;
	        }
	    }

        if (Input.GetKeyUp(KeyCode.P))
        {
            ThrowGrass();
        }
    }

    /// <summary>
    /// Serializable so entries can be viewed and set in the inspector list.
    /// </summary>
    [Serializable]
    public class MultiplayerData
    {
    	public Transform kickingPos; //The multiplayer kicking position based on pre-determined arrays

    	public float windDirection; //The multiplayer wind direction of how strong the wind will be
    }
}
