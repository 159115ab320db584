// Jobs 1 to 3: the conversions quiz game for one and for several players and its question pool, through the example's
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

	// Job 1: tutorial, a wrong answer then a right one, a kick through the posts, time out, Retry and Quit.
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

	// Job 2: two players take turns on the same five spots, each turn announced on the ready screen, then the winner.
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
				if (GameObject.FindWithTag("Ball") == null) System.IO.File.WriteAllLines("/tmp/conv_fail.txt", log.Concat(new[]{"k="+k+" p="+p, Gui.bannerTitle.text, Game.players[0].attempts+" "+Game.players[1].attempts, Game.gameComplete+""}));
				spots[p].Add(GameObject.FindWithTag("Ball").transform.position);
				Kick(0, 0.2f);
			}
		Assert.Equal(spots[0], spots[1]);
		Host.Advance(8f);
		Assert.True(Gui.winner.activeSelf);
		Game.SortPlayerOrder();
		Assert.Equal(string.Concat(Game.highScoreOrder.Select(s => "PLAYER " + Game.intToWord(s.playerIndex).ToUpper() + "   " + s.score + "\n")), Gui.winnerText.text);
	}
}
