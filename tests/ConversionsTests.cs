// The conversions quiz game for one and for several players and its question pool, through the example's
// scene, then the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ConversionsTests
{
	List<string> log = new List<string>();

	public ConversionsTests()
	{
		Host.Reset();
		Host.Logged += log.Add;
		Scenes.RegisterAll();
	}

	static GUIController Gui => Object.FindObjectOfType<GUIController>();
	static Kicking_Conversions Game => Object.FindObjectOfType<Kicking_Conversions>();

	// Loads the scene (wind as given), passes the tutorial, picks the players and waits out the countdown.
	static void Start(int players, float maxWind = 0f)
	{
		Host.LoadScene("gs_conversions");
		Object.FindObjectOfType<Wind>().maxWind = maxWind;
		Host.Advance(0.5f);
		Host.Click(new Vector2(640, 150));
		Host.Advance(0.5f);
		Host.Click(new Vector2(640, 580 - 100 * players));
		Host.Advance(4f);
	}

	static void ClickAnswer(int i)
	{
		Host.Click(Gui.answerButtons[i].transform.position);
	}

	// The right answer, as a player who knows it: looked up in the questions resource.
	static int RightAnswer()
	{
		string line = ((TextAsset)Resources.Load("questions")).text.Split('\n').First(l => l.Split('\t')[1] == Gui.questionText.text);
		return System.Array.FindIndex(Gui.answerButtons, b => b.buttonText.text == line.Split('\t')[2].ToUpper());
	}

	static void AnswerRight()
	{
		ClickAnswer(RightAnswer());
		Host.Advance(3f);
	}

	// A swipe up the screen from near the ball kicks it the way the camera looks: at the posts.
	static void Kick(float dx = 0f, float seconds = 0.3f)
	{
		Host.Drag(new Vector2(640, 100), new Vector2(640 + dx, 400), seconds);
		Host.Advance(2f);
	}

	// One player: tutorial, a wrong answer then a right one, a kick through the posts, time out, Retry and Quit.
	[Fact]
	public void SinglePlayerAnswersKicksThroughThePostsAndPlaysUntilTimeRunsOut()
	{
		Host.LoadScene("gs_conversions");
		Object.FindObjectOfType<Wind>().maxWind = 0f;
		Host.Advance(0.5f);
		Assert.True(Gui.tutorial.activeSelf);
		Host.Click(new Vector2(640, 150));
		Host.Advance(0.5f);
		Host.Click(new Vector2(640, 480));
		Host.Advance(4f);
		Assert.True(Gui.questionPanel.activeSelf);
		Assert.Equal("LIVES", Gui.timerDescription.text);

		int wrong = (RightAnswer() + 1) % 4;
		ClickAnswer(wrong);
		Host.Advance(2f);
		Assert.True(Gui.questionPanel.activeSelf);
		Assert.True(Gui.answerButtons[wrong].buttonBlocker.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));

		AnswerRight();
		GameObject ball = GameObject.FindWithTag("Ball");
		Assert.Contains(Game.kickingPositions_easy, s => s.position == ball.transform.position);
		Assert.Equal("0", Gui.windText.text);
		Assert.Equal((Vector3.Distance(ball.transform.position, Game.posts.position) * (1 + 1 / 2.6f)).ToString("00"), Gui.distanceText.text);

		Kick();
		Assert.Contains(Gui.bannerTitle.text, new[] { "GREAT KICK!", "SUPERB!", "STRAIGHT THROUGH!" });
		Assert.Equal("10", Gui.scoreTexts[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("stat_conversions_good"));

		Host.Advance(30f);
		Assert.True(Gui.gameOver.activeSelf);
		Assert.Equal("10", Gui.finalScoreText.text);
		Assert.Single(AnalyticsController.Instance.events, e => e.StartsWith("PlayComplete"));

		Host.Click(new Vector2(440, 150));
		Host.Advance(0.5f);
		Assert.Equal("gs_conversions", Application.loadedLevelName);
		Assert.False(Gui.tutorial.activeSelf);
		Host.Advance(4f);
		Assert.True(Gui.questionPanel.activeSelf);
		Host.Click(new Vector2(1230, 600));
		Host.Advance(0.5f);
		Assert.True(Gui.pausePanel.activeSelf);
		Host.Click(new Vector2(840, 150));
		Host.Advance(0.5f);
		Assert.Equal("gs_mainmenu", Application.loadedLevelName);
	}

	// Two players take turns on the same five spots, each turn announced on the ready screen, then the winner.
	[Fact]
	public void TwoPlayersAlternateOnTheSameSpotsForFiveRoundsThenTheWinnerShows()
	{
		Start(2);
		Assert.Equal("ROUND", Gui.timerDescription.text);
		AnswerRight();
		var spots = new List<Vector3>[] { new List<Vector3>(), new List<Vector3>() };
		for (int k = 0; k < 5; k++)
			for (int p = 0; p < 2; p++)
			{
				for (int n = 0; n < 600 && !Gui.progress.activeSelf; n++)
					Host.Step();
				Assert.Equal("PLAYER " + new[] { "ONE", "TWO" }[p], Gui.readyText.text);
				Assert.Equal((k + 1) + " of 5", Gui.timerText.text);
				Host.Click(new Vector2(640, 300));
				Host.Advance(0.5f);
				spots[p].Add(GameObject.FindWithTag("Ball").transform.position);
				Kick(0, 0.2f);
			}
		Assert.Equal(spots[0], spots[1]);
		Host.Advance(8f);
		Assert.True(Gui.winner.activeSelf);
		Assert.True(Game.highScoreOrder[0].score >= Game.highScoreOrder[1].score);
		Assert.Equal(string.Concat(Game.highScoreOrder.Select(s => "PLAYER " + Game.intToWord(s.playerIndex).ToUpper() + "   " + s.score + "\n")), Gui.winnerText.text);
	}

	// The question pool: the resource (ending with a newline, as text files do) splits into three pools; a pool deals each of its
	// questions once, and when it empties all three pools are read again.
	[Fact]
	public void QuestionPoolsDealWithoutRepeatsAndAllRefillWhenOneEmpties()
	{
		QuestionParses q = new GameObject("Questions").AddComponent<QuestionParses>();
		Assert.Equal(new[] { 11, 11, 11 }, new[] { q.easyQuestions.Count, q.mediumQuestions.Count, q.hardQuestions.Count });
		Assert.All(q.hardQuestions, h => Assert.Equal(2, h.category));
		q.RemoveQuestionInCategory(0, 2);
		var dealt = new HashSet<string>();
		for (int i = 0; i < 11; i++)
		{
			Assert.Equal(11 - i, q.easyQuestions.Count);
			QuestionParses.Question e = q.ReturnQuestion(0);
			Assert.True(dealt.Add(e.question));
			Assert.Equal(0, e.category);
			Assert.Equal(3, e.incorrectAnswers.Count);
		}
		Assert.Equal(new[] { 11, 11, 11 }, new[] { q.easyQuestions.Count, q.mediumQuestions.Count, q.hardQuestions.Count });
	}

	// A kick wide lands in the miss trigger: a life and a kick counted, no good kick, and the next ball still from the easy spots.
	[Fact]
	public void AMissCostsALifeAndTheNextKickStaysEasy()
	{
		Start(1);
		AnswerRight();
		Kick(300, 0.5f);
		Host.Advance(2f);
		Assert.Contains(Gui.bannerTitle.text, new[] { "UNLUCKY", "WIDE", "MISSED" });
		Assert.Equal("2", Gui.timerText.text);
		Assert.Equal(0, Game.players[0].totalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("stat_conversions"));
		Assert.Equal(0, PlayerPrefs.GetInt("stat_conversions_good"));
		Host.Advance(1f);
		AnswerRight();
		Assert.Contains(Game.kickingPositions_easy, s => s.position == GameObject.FindWithTag("Ball").transform.position);
	}

	// Time running out while a missed kick is still being shown ends the game once.
	[Fact]
	public void TimeRunningOutDuringAKickEndsTheGameOnce()
	{
		Start(1);
		AnswerRight();
		while (Game.gameEndCondition > 4.5f)
			Host.Step();
		Kick(600);
		Host.Advance(5f);
		Assert.True(Gui.gameOver.activeSelf);
		Assert.Equal(0f, Gui.timerBar.fillAmount);
		Assert.Single(AnalyticsController.Instance.events, e => e.StartsWith("PlayComplete"));
	}

	// A second or less left when the next question is due ends the game there, and the clock stops at zero.
	[Fact]
	public void TooLittleTimeForTheNextQuestionEndsTheGameAndStopsTheClock()
	{
		Start(1);
		AnswerRight();
		Game.gameEndCondition = 0.5f;
		Game.ShowQuestion();
		Host.Advance(1f);
		Assert.True(Gui.gameOver.activeSelf);
		Assert.Equal(0f, Game.gameEndCondition);
	}

	// A ball through the star gains 10 s and shows the bonus; it then no longer counts for the posts behind.
	[Fact]
	public void AStarGivesTenSecondsInsteadOfAGoal()
	{
		Start(1);
		AnswerRight();
		Host.Advance(8f);
		Transform ball = StarAhead();
		float before = Game.gameEndCondition;
		Kick();
		Assert.InRange(Game.gameEndCondition, before + 7.5f, before + 10f);
		Assert.Equal("GREAT! \n + 10 SECONDS", Gui.bannerTitle.text);
		Assert.Equal("GoodBall", ball.tag);
		Assert.Equal("0", Gui.scoreTexts[0].text);
	}

	// In multiplayer a ball through the star adds no rounds: still five, and the next turn reads "1 of 5".
	[Fact]
	public void AStarInMultiplayerLeavesFiveRounds()
	{
		Start(2);
		AnswerRight();
		for (int n = 0; n < 600 && !Gui.progress.activeSelf; n++)
			Host.Step();
		Host.Click(new Vector2(640, 300));
		Host.Advance(0.5f);
		Transform ball = StarAhead();
		Kick();
		Assert.Equal("GoodBall", ball.tag);
		Assert.Equal(5f, Game.gameEndCondition);
		Host.Advance(3f);
		Assert.Equal("1 of 5", Gui.timerText.text);
	}

	// Moves the star into the path of a straight kick, 3 m ahead of the ball; returns the ball.
	static Transform StarAhead()
	{
		Transform ball = GameObject.FindWithTag("Ball").transform, star = Game.starBonus.transform;
		Vector3 ahead = Game.posts.position - ball.position;
		ahead.y = 0;
		star.parent.position = ball.position + ahead.normalized * 3 + Vector3.up * 2.2f - star.localPosition;
		return ball;
	}

	// The wind pushes the flying ball, and the grass thrown with "p", toward -x for a positive wind.
	[Fact]
	public void WindBlowsTheBallAndTheGrassTowardMinusX()
	{
		Start(1);
		AnswerRight();
		Game.windController.PresetWind(9);
		Host.PressKey(KeyCode.P);
		Assert.Equal(new Vector3(-0.5f, 0, 0), Object.FindObjectOfType<GrassParticle>().forceScript.force);
		Rigidbody body = GameObject.FindWithTag("Ball").GetComponent<Rigidbody>();
		Host.Drag(new Vector2(640, 100), new Vector2(640, 400), 0.3f);
		float vx = body.velocity.x;
		Host.Advance(0.5f);
		Assert.Equal(vx - 0.3f * 9 * 0.5f, body.velocity.x, 1);
	}

	// Only a swipe that starts in the swipe area kicks: a tap or a swipe from above it leaves the ball; every trail goes.
	[Fact]
	public void OnlyASwipeStartingInTheSwipeAreaKicks()
	{
		Start(1);
		AnswerRight();
		Rigidbody body = GameObject.FindWithTag("Ball").GetComponent<Rigidbody>();
		int trails = Object.FindObjectsOfType<SwipeTrailBehavior>().Length;
		Host.Click(new Vector2(640, 100));
		Host.Drag(new Vector2(640, 500), new Vector2(640, 700), 0.3f);
		Assert.True(body.isKinematic);
		Assert.Equal(trails + 2, Object.FindObjectsOfType<SwipeTrailBehavior>().Length);
		Kick();
		Assert.False(body.isKinematic);
		Host.Advance(5f);
		Assert.Empty(Object.FindObjectsOfType<SwipeTrailBehavior>());
	}
}
