// The kicking, passing targets and passing sequence games, through the example's scenes.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GamesTests
{
	List<string> log = new List<string>();

	public GamesTests()
	{
		Host.Reset();
		Host.Logged += log.Add;
		Scenes.RegisterAll();
	}

	// Loads the scene, picks the number of players on the player select screen (1 or 2) and waits out a countdown.
	T Start<T>(string scene, int players) where T : SimpleMiniGameController
	{
		Host.LoadScene(scene);
		Host.Advance(0.5f);
		Host.Click(new Vector2(640, 580 - 100 * players));
		Host.Advance(3.5f);
		return Object.FindObjectOfType<T>();
	}

	// A pass that lands on or hits what lies ahead at that angle: up the screen is forward.
	static void Swipe(float dx, float dy)
	{
		Host.Drag(new Vector2(640, 100), new Vector2(640 + dx, 100 + dy), 0.5f);
		Host.Advance(2.5f);
	}

	static GUIController Gui => Object.FindObjectOfType<GUIController>();

	// Kicking, one player: "p" puts up one ball, a swipe lands it on the middle plate and scores its TargetValue; five kicks end the game.
	[Fact]
	public void KickingSwipeOntoAPlateScoresItsValue()
	{
		KickingManager km = Start<KickingManager>("gs_kicking", 1);
		Host.PressKey(KeyCode.P);
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
		Host.Advance(0.1f);
		Assert.Equal("27", Object.FindObjectOfType<KickingDistance>().distanceText.text);
		Assert.Equal("Attempt One", Gui.bannerSubtitle.text);
		Swipe(0, 360);
		Assert.Contains("Ball On Target!", log);
		Assert.Equal(50, km.players[0].totalScore);

		// The fifth kick ends the game on the game-over panel with the total, the best score at the next start
		for (int kick = 1; kick < 5; kick++)
		{
			Assert.False(Gui.gameOver.activeSelf);
			Host.Advance(1f);
			Swipe(0, 360);
		}
		Host.Advance(1f);
		Assert.True(Gui.gameOver.activeSelf);
		Assert.Equal("250", Gui.finalScoreText.text);
		Start<KickingManager>("gs_kicking", 1);
		Assert.Equal("250", Gui.highScoreText.text);
	}

	// Kicking, two players: the turn passes by itself after each kick with the scores on screen until the kick, all the
	// scores show after each round and the fifth round ends the game; a further "p" and kick start a new one.
	[Fact]
	public void KickingTurnsPassAndTheFifthRoundEndsTheGame()
	{
		KickingManager km = Start<KickingManager>("gs_kicking", 2);
		Host.PressKey(KeyCode.P);
		List<string> banners = new List<string>();
		for (int kick = 0; kick < 10; kick++)
		{
			Assert.True(Gui.scores.activeSelf);
			banners.Add(Gui.bannerTitle.text + " " + Gui.bannerSubtitle.text);
			Swipe(0, 360);
			Host.Advance(1f + kick % 2 * 4f);
		}
		Assert.Equal(new[] { "One", "Two", "Three", "Four", "Five" }.SelectMany(n => new[] { "Player One Attempt " + n, "Player Two Attempt " + n }), banners);
		Assert.Equal(2, Gui.allScoresText.text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
		Assert.False(Gui.gameOver.activeSelf);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Ball").Length);

		Host.PressKey(KeyCode.P);
		Swipe(0, 360);
		Assert.DoesNotContain(log, l => l.StartsWith("Error"));
		Assert.Equal(1, km.players[0].attempts);
	}

	[Fact]
	public void KickingLandingOffThePlatesScoresNothing()
	{
		KickingManager km = Start<KickingManager>("gs_kicking", 1);
		Host.PressKey(KeyCode.P);
		Swipe(200, 200);
		Assert.DoesNotContain("Ball On Target!", log);
		Assert.Contains("AddScore0", log);
		Assert.Equal(0, km.players[0].totalScore);
	}

	class CameraProbe : MonoBehaviour
	{
		public List<Vector3> seen = new List<Vector3>();
		void LateUpdate() { seen.Add(Camera.main.transform.position); }
	}

	// "c" held shows the preview camera and its release puts the camera back; "n" orders the players by score.
	[Fact]
	public void KickingPreviewCameraAndPlayerOrder()
	{
		KickingManager km = Start<KickingManager>("gs_kicking", 2);
		Vector3 before = km.camTransform.position;
		CameraProbe probe = new GameObject("Probe").AddComponent<CameraProbe>();
		Host.PressKey(KeyCode.C);
		Assert.Equal(km.kickPreviewPosition.position, probe.seen[0]);
		Assert.Equal(before, km.camTransform.position);

		Host.PressKey(KeyCode.P);
		Swipe(0, 360);

		Assert.Empty(km.highScoreOrder);
		km.sortOrder = SimpleMiniGameController.MultiplayerSortOrder.Smallest;
		Host.PressKey(KeyCode.N);
		Assert.Equal(new[] { 1, 0 }, km.highScoreOrder.Select(s => s.playerIndex));
		Assert.Equal(new[] { 0f, 50f }, km.highScoreOrder.Select(s => s.score));
	}

	// Passing targets: one player passes at the three targets; each hit scores, the cleared round brings the next with its timer.
	[Fact]
	public void PassingTargetsRoundOfHitsScoresAndBringsTheNextRound()
	{
		Passing_Targets pt = Start<Passing_Targets>("gs_passingtargets", 1);
		Assert.Equal("30", Gui.timerText.text);
		Swipe(-91, 273);
		Swipe(0, 288);
		Assert.Equal(2, pt.showTargets.targetsHit);
		Swipe(91, 273);
		Assert.Equal(new[] { "sound: targetpoints1", "sound: targetpoints2", "sound: targetpoints3" }, log.Where(l => l.Contains("targetpoints")));
		Assert.Equal(30, pt.players[0].totalScore);
		Assert.Equal(1, pt.showTargets.roundsCompleted);
		Assert.Equal(3, PlayerPrefs.GetInt("stat_passing_good"));
		Assert.Equal("30", Gui.scoreTexts[0].text);
		Host.Advance(2.5f);
		Assert.InRange(int.Parse(Gui.timerText.text), 28, 30);
	}

	static void ClearRound(ShowTargets st)
	{
		for (int i = 0; i < st.numberOfTargetsPerRound; i++)
			st.TargetHit();
		Host.Advance(2.1f);
	}

	[Fact]
	public void PassingTargetsAddsObstaclesOnEvenRoundsAndEachRoundHasItsTimer()
	{
		Passing_Targets pt = Start<Passing_Targets>("gs_passingtargets", 1);
		pt.roundTimers = new[] { 30, 25, 20, 15, 10, 10, 10, 10, 10, 10 };
		ClearRound(pt.showTargets);
		Assert.Empty(pt.showTargets.obstacles);
		Assert.Equal("25", Gui.timerText.text);
		ClearRound(pt.showTargets);
		Assert.Single(pt.showTargets.obstacles);
		Assert.True(pt.showTargets.obstacles[0].activeSelf);
		Assert.Equal("20", Gui.timerText.text);
		ClearRound(pt.showTargets);
		Assert.Single(pt.showTargets.obstacles);
		ClearRound(pt.showTargets);
		Assert.Equal(2, pt.showTargets.obstacles.Count);
	}

	[Fact]
	public void PassingTargetsOneBallCountsOneHitAndTheTimerEndsTheGame()
	{
		Passing_Targets pt = Start<Passing_Targets>("gs_passingtargets", 1);
		GameObject target = pt.showTargets.targetObjects[0].gameObject;
		pt.BallCollided(target);
		pt.BallCollided(target);
		Assert.Equal(1, pt.showTargets.targetsHit);
		Assert.Equal(10, pt.players[0].totalScore);
		Host.Advance(31f);
		Assert.Equal("0", Gui.timerText.text);
		Assert.True(Gui.gameOver.activeSelf);
		Assert.Equal("10", Gui.finalScoreText.text);
		Assert.Equal(10, PlayerPrefs.GetInt("gs_passingtargets_best"));
	}

	// Two players: no timer, each plays the round count, then the winner screen lists them best first.
	[Fact]
	public void PassingTargetsMultiplayerRoundsPassToTheNextPlayerThenTheWinner()
	{
		Passing_Targets pt = Start<Passing_Targets>("gs_passingtargets", 2);
		Assert.Equal("1 of 1", Gui.timerText.text);
		ClearRound(pt.showTargets);
		Assert.Equal(1, pt.currentPlayerIndex);
		Assert.Equal(0, pt.showTargets.roundsCompleted);
		Assert.Empty(pt.showTargets.obstacles);
		pt.TargetHit(15);
		ClearRound(pt.showTargets);
		Assert.Equal("1 of 1", Gui.timerText.text);
		Host.Advance(1.5f);
		Assert.True(Gui.winner.activeSelf);
		Assert.StartsWith("PLAYER TWO   15", Gui.winnerText.text);
	}

	// A pass off the field never lands: once it counts as stopped, a new ball comes in both passing games.
	[Theory]
	[InlineData("gs_passingtargets")]
	[InlineData("gs_sequence")]
	public void PassingBallThatNeverLandsIsReplaced(string scene)
	{
		Start<SimpleMiniGameController>(scene, 1);
		Host.Advance(7f);
		GameObject ball = GameObject.FindWithTag("Ball");
		Swipe(560, 100);
		Host.Advance(6f);
		Assert.False(ball);
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
	}

	// Each pass in single player counts, so the main menu shows the passing accuracy as hits out of passes.
	[Fact]
	public void PassingTargetsPassesCountTowardsTheAccuracy()
	{
		Start<Passing_Targets>("gs_passingtargets", 1);
		Swipe(-91, 273);
		Swipe(0, 100);
		Host.LoadScene("gs_mainmenu");
		Host.Click(new Vector2(100, 340));
		Host.Advance(0.1f);
		Assert.Equal("50%", GameObject.Find("PassingAccuracy").GetComponent<TextMesh>().text);
	}

	// The board that each part of the chain is: the swipes that pass at boards 0 to 3.
	static readonly float[][] boards = { new[] { -129f, 258 }, new[] { -47f, 284 }, new[] { 47f, 284 }, new[] { 129f, 258 } };

	// Passing sequence: the chain is shown with no ball to kick, then passes at it in order complete it and the next is shown.
	[Fact]
	public void SequenceChainShownThenHitInOrderScoresAndTheNextComes()
	{
		Passing_Sequence ps = Start<Passing_Sequence>("gs_sequence", 1);
		SequenceManager sm = ps.sequenceManager;
		List<SequenceParts> chain = sm.currentSequenceParts.ToList();
		Assert.Equal(3, chain.Count);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		Host.Advance(7f);
		Assert.Equal(chain.Select(p => "sound: " + p.audioGroupName), log.Where(l => l.StartsWith("sound: seq")));
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
		foreach (SequenceParts part in chain)
			Swipe(boards[part.targetIndex][0], boards[part.targetIndex][1]);
		Assert.Contains("sound: sequencecomplete", log);
		Assert.Equal(1, ps.players[0].totalScore);
		Assert.Equal("1", Gui.scoreTexts[0].text);
		Host.Advance(1f);
		Assert.Equal(3, sm.currentSequenceParts.Count);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
	}

	static void CompleteChain(SequenceManager sm)
	{
		Host.Advance(10f);
		while (sm.currentSequenceParts.Count > 0)
			sm.SequenceTargetHit(sm.currentSequenceParts[0].targetIndex);
		Host.Advance(0.3f);
	}

	[Fact]
	public void SequenceEveryThreeChainsLengthenAndSpeedUp()
	{
		Passing_Sequence ps = Start<Passing_Sequence>("gs_sequence", 1);
		SequenceManager sm = ps.sequenceManager;
		CompleteChain(sm);
		CompleteChain(sm);
		Host.Advance(1f);
		Assert.Equal(3, sm.currentSequenceParts.Count);
		CompleteChain(sm);
		Host.Advance(1f);
		Assert.Equal(4, sm.currentSequenceParts.Count);
		Assert.Equal(0.6f, sm.displayDelay, 3);
		Assert.Equal(3, ps.players[0].totalScore);
		Assert.All(sm.currentSequenceParts.Zip(sm.currentSequenceParts.Skip(1)), p => Assert.NotSame(p.First, p.Second));
	}

	[Fact]
	public void SequenceWrongTargetEndsTheRun()
	{
		Passing_Sequence ps = Start<Passing_Sequence>("gs_sequence", 1);
		SequenceManager sm = ps.sequenceManager;
		CompleteChain(sm);
		Host.Advance(10f);
		sm.SequenceTargetHit((sm.currentSequenceParts[0].targetIndex + 1) % 4);
		Assert.Contains("sound: fail", log);
		Host.Advance(0.5f);
		Assert.Equal(Color.red, sm.sParts[0].highlightarea.GetComponent<Renderer>().material.color);
		Host.Advance(1.6f);
		Assert.True(Gui.gameOver.activeSelf);
		Assert.Equal("1", Gui.finalScoreText.text);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
	}
}
