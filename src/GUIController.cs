using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;

/// <summary>
/// The in-game interface of a mini game: shows, hides and writes its panels and texts for the
/// controller, and carries the player's choices (players, answers, ready) back to it. Found by the
/// controller on the object tagged "GUI".
/// </summary>
public class GUIController : MonoBehaviour
{
	public SimpleMiniGameController controller;
	public GUIFlow flow;							//Holds the banner flows, played by the name the game passes

	public GameObject playerSelect;
	public GameObject tutorial;
	public GameObject inGameBG;
	public Text highScoreText;
	public Text gameNameText;
	public Text allScoresText;
	public Text countdownText;

	public GameObject timer;
	public Text timerText;
	public Text timerDescription;
	public Image timerBar;							//Filled by the remaining time, flashed by the game
	Color timerColour;

	public GameObject scores;
	public Text scoreDescription;
	public Text[] scoreTexts;						//One a player

	public GameObject windicator;
	public Text windText;
	public Text distanceText;						//Child of the windicator, written by the game

	public GameObject banner;
	public Text bannerTitle;
	public Text bannerSubtitle;

	public GameObject pauseButton;
	public GameObject pausePanel;

	public GameObject questionPanel;
	public Text questionText;
	public QuestionButton[] answerButtons;
	Vector3[] answerPositions;
	public bool answerSelected;						//Stops a second answer while one is being processed

	public GameObject progress;						//The ready screen and its progress button
	public Text readyText;

	public GameObject gameOver;
	public Text finalScoreText;
	public GameObject winner;
	public Text winnerText;

	void Start()
	{
		timerColour = timerBar.color;
		answerPositions = new Vector3[answerButtons.Length];
		for (int i = 0; i < answerButtons.Length; i++)
		{
			answerPositions[i] = answerButtons[i].transform.localPosition;
		}
		// The interface is up: the game starts (Invoke waits for the game's own Start).
		controller.Invoke("LoadingComplete", 0.1f);
	}

	void Update()
	{
		// Read while shown, since the game sets the wind after it shows the windicator.
		// A positive wind blows toward -x: "< 3", "3 >".
		if (windicator.activeSelf && controller.windController != null)
		{
			float w = controller.windController.wind;
			windText.text = (w > 0 ? "< " : "") + Mathf.Abs(w).ToString("0") + (w < 0 ? " >" : "");
		}
	}

	//Activates an element and plays its in animation where it has a GUIElement
	void Show(GameObject g)
	{
		g.SetActive(true);
		GUIElement e = g.GetComponent<GUIElement>();
		if (e != null)
		{
			e.AnimateIn();
		}
	}

	string Word(string key)
	{
		return LanguageManager.Instance.GetTextValue(key).ToUpper();
	}

	string ScoreLine(SimpleMiniGameController.ScoreOrder s)
	{
		return Word("label_player") + " " + controller.intToWord(s.playerIndex).ToUpper() + "   " + s.score.ToString("0") + "\n";
	}

	public void ShowPlayerSelectScreen()
	{
		Show(playerSelect);
	}

	public void StartTutorial()
	{
		Show(tutorial);
	}

	//After the tutorial the player chooses how many play
	public void HideTutorial()
	{
		tutorial.SetActive(false);
		ShowPlayerSelectScreen();
	}

	public void ShowInGameBG()
	{
		playerSelect.SetActive(false);
		Show(inGameBG);
	}

	public void SetHighScore()
	{
		highScoreText.text = PlayerPrefs.GetInt(controller.gameID + "_best").ToString();
	}

	public void ShowGameName()
	{
		gameNameText.text = controller.gameName;
		Show(gameNameText.gameObject);
	}

	public void StartCountdown()
	{
		StartCoroutine(Countdown());
	}

	IEnumerator Countdown()
	{
		Show(countdownText.gameObject);
		for (int i = 3; i > 0; i--)
		{
			countdownText.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		countdownText.gameObject.SetActive(false);
		controller.SendMessage("StartGame");
	}

	public void SetScoreDescription(string key)
	{
		scoreDescription.text = Word(key);
	}

	public void SetTimerDescription(string key)
	{
		timerDescription.text = Word(key);
	}

	public void UpdateTimer(int value)
	{
		UpdateTimer(value.ToString());
	}

	public void UpdateTimer(string value)
	{
		timerText.text = value;
		Show(timer);
	}

	public void HideTimer()
	{
		timer.SetActive(false);
	}

	public void HighlightTimer()
	{
		timer.GetComponent<GUIElement>().Highlight();
	}

	//Stops the flash the game started on the timer bar
	public void StopTimerFlash()
	{
		LeanTween.cancel(timerBar.gameObject);
		timerBar.color = timerColour;
	}

	public void UpdateFill(float value, float max)
	{
		timerBar.fillAmount = value / max;
	}

	//Pauses or resumes; the pause button and the panel's resume button both reach it
	public void ShowPause()
	{
		bool paused = !pausePanel.activeSelf;
		pausePanel.SetActive(paused);
		Time.timeScale = paused ? 0f : 1f;
	}

	public void ShowPauseButton()
	{
		pauseButton.SetActive(true);
	}

	public void HidePauseButton()
	{
		pauseButton.SetActive(false);
	}

	public void ShowNotificationBanner(string flowName, string title, string subtitle)
	{
		bannerTitle.text = title;
		bannerSubtitle.text = subtitle ?? string.Empty;
		flow.PlayFlow(flowName);
	}

	public void HideNotificationBanner()
	{
		banner.SetActive(false);
	}

	public void UpdateInGameScores()
	{
		List<SimpleMiniGameController.Player> players = controller.players;
		for (int i = 0; i < scoreTexts.Length; i++)
		{
			scoreTexts[i].gameObject.SetActive(i < players.Count);
			if (i < players.Count)
			{
				scoreTexts[i].text = (players.Count > 1 ? "P" + (i + 1) + "  " : "") + players[i].totalScore;
			}
		}
	}

	public void ShowInGameScores()
	{
		// The scores between rounds give way to the game.
		allScoresText.gameObject.SetActive(false);
		gameNameText.gameObject.SetActive(false);
		Show(scores);
	}

	public void HideInGameScores()
	{
		scores.SetActive(false);
	}

	public void ShowAllGameScores(List<SimpleMiniGameController.ScoreOrder> order)
	{
		allScoresText.text = string.Empty;
		foreach (SimpleMiniGameController.ScoreOrder s in order)
		{
			allScoresText.text += ScoreLine(s);
		}
		Show(allScoresText.gameObject);
	}

	//Shows the wind and the kicking distance of the new ball
	public void ShowWindicator()
	{
		Show(windicator);
		distanceText.gameObject.SetActive(true);
	}

	public void HideWindicator()
	{
		windicator.SetActive(false);
	}

	public void HideDistance()
	{
		distanceText.gameObject.SetActive(false);
	}

	public void ShowQuestion(string question, List<string> answers)
	{
		questionText.text = question;
		for (int i = 0; i < answerButtons.Length; i++)
		{
			LeanTween.cancel(answerButtons[i].gameObject);
			answerButtons[i].transform.localPosition = answerPositions[i];
			answerButtons[i].SetButtonText(answers[i]);
			answerButtons[i].SetNewButtonState(QuestionButton.ButtonState.Available);
		}
		answerSelected = false;
		Show(questionPanel);
	}

	public void HideQuestionsForGameComplete()
	{
		questionPanel.SetActive(false);
	}

	//Called by a pushed answer button: the game animates it and checks the answer
	public void AnswerBridge(int index)
	{
		answerSelected = true;
		Kicking_Conversions game = (Kicking_Conversions)controller;
		game.AnswerSubmitted(index);
		game.StartCoroutine(game.ProcessAnswer(index));
	}

	public IEnumerator AnimateButtonToCentre(int index)
	{
		LeanTween.move(answerButtons[index].GetComponent<RectTransform>(), Vector3.zero, 0.3f);
		yield return new WaitForSeconds(0.3f);
	}

	public IEnumerator ShowCorrect(int index)
	{
		answerButtons[index].SetCorrectBackplate();
		yield return new WaitForSeconds(1f);
		questionPanel.SetActive(false);
	}

	//The wrong button goes back and stays blocked; the others can still be chosen
	public IEnumerator ShowWrong(int index)
	{
		answerButtons[index].SetWrongBackplate();
		yield return new WaitForSeconds(1f);
		LeanTween.cancel(answerButtons[index].gameObject);
		answerButtons[index].transform.localPosition = answerPositions[index];
		answerSelected = false;
	}

	//Invoked by name by the game before a multiplayer kick
	public void PlayerReady()
	{
		readyText.text = Word("label_player") + " " + controller.intToWord(controller.currentPlayerIndex).ToUpper();
		Show(progress);
	}

	public void DisableProgressButton()
	{
		progress.SetActive(false);
	}

	//Single player game over: keeps the best score and shows the final one
	public void MiniGameEnded()
	{
		int score = controller.players[controller.currentPlayerIndex].totalScore;
		string key = controller.gameID + "_best";
		if (score > PlayerPrefs.GetInt(key))
		{
			PlayerPrefs.SetInt(key, score);
		}
		finalScoreText.text = score.ToString();
		Show(gameOver);
	}

	//Lists the players best first, one at a time
	public IEnumerator ShowWinnerScreen()
	{
		controller.SortPlayerOrder();
		winnerText.text = string.Empty;
		Show(winner);
		foreach (SimpleMiniGameController.ScoreOrder s in controller.highScoreOrder)
		{
			yield return new WaitForSeconds(0.5f);
			winnerText.text += ScoreLine(s);
		}
	}
}
