// Through the example's scenes: the main menu's stats, audio and social buttons, the
// drag-and-drop scene, and the scene behaviours; then the rules of release, selection, drops and buttons.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the example's scenes through Host's simulated clicks, drags, keys and clock. It checks
/// what shows on screen, what reaches the log, and what DataManager and PlayerPrefs keep. Each test
/// starts from a reset host with every scene registered and an empty data folder. The shared log
/// collects Host.Logged messages, so tests can assert on sounds and drop-area messages in order.
/// The Engine collection keeps these tests from running in parallel with the others in that
/// collection, which share the static Host.
/// </summary>
[Collection("Engine")]
public class InterfaceInputTests
{
	// Screen points: the scene select's Back; the main menu's Music button, radio group and social buttons
	static readonly Vector2 back = new Vector2(100, 340), music = new Vector2(1000, 460), online = new Vector2(940, 380),
		offline = new Vector2(1060, 380), googlePlay = new Vector2(1000, 300), leaderboards = new Vector2(940, 220);
	readonly List<string> log = new List<string>();

	/// <summary>
	/// Reset comes first. Then the data folder is pointed at a temp directory and deleted, so a
	/// prefs file left there by an earlier run cannot be read back.
	/// </summary>
	public InterfaceInputTests()
	{
		Host.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "iface-b-prefs");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", dir);
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Scenes.RegisterAll();
		Host.Logged += log.Add;
	}

	/// <summary>
	/// The main menu opens with the scene select showing; clicking its Back and stepping one frame
	/// leaves the main menu panel up, where the stats and audio buttons are.
	/// </summary>
	static void Menu()
	{
		Host.LoadScene("gs_mainmenu");
		Host.Click(back);
		Host.Step();
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
	static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;
	static bool Chosen(string radio) => GameObject.Find(radio).transform.GetChild(0).gameObject.activeSelf;
	static Vector3 At(string name) => GameObject.Find(name).transform.position;
	/// <summary>
	/// Fails, with the actual position in the message, when the named object is 0.01 or more from
	/// (x, y, 0).
	/// </summary>
	static void Near(float x, float y, string name) => Assert.True(Vector3.Distance(new Vector3(x, y), At(name)) < 0.01f, name + " at " + At(name));
	static void Swipe(float x1, float y1, float x2, float y2) => Host.Drag(new Vector2(x1, y1), new Vector2(x2, y2), 0.3f);

	[Fact]
	public void MainMenuShowsTheStatsAndAudioStatesThatSurviveARestart()
	{
		// These are set before the scene loads, so the stat texts read them when the menu starts:
		// 7 of 20 is 35%, and the passing stat has no attempts, so it shows N/A.
		PlayerPrefs.SetInt("gs_conversions_best", 42);
		PlayerPrefs.SetInt("stat_conversions", 20);
		PlayerPrefs.SetInt("stat_conversions_good", 7);
		Menu();
		Assert.Equal(new[] { "42", "35%", "N/A" }, new[] { Text("BestScore"), Text("ConversionsAccuracy"), Text("PassingAccuracy") });
		// No music state is saved yet, so Music starts off; one click turns it on.
		Assert.Equal("audio_off", Sprite("Music"));
		Host.Click(music);
		Host.Advance(0.2f);
		Assert.Equal("audio_on", Sprite("Music"));
		Assert.Equal("audio_off", Sprite("SFX"));
		DataManager data = DataManager.Instance;
		// Level 3 gets state 2, stars end at 5 - 2 = 3, and launches are set to 4; all of these
		// are written to disk before the reset.
		data.SaveLevel(3, 2);
		data.IncreaseStarCount(5);
		data.IncreaseStarCount(-2);
		data.SaveData(DataManager.DataType.AmountOfLaunches, 4);
		data.WriteDataToDisk();

		// Reset(true), followed by registering the scenes again, starts over; the reloaded menu
		// must still show the audio states, best score and DataManager values from before.
		Host.Reset(true);
		Scenes.RegisterAll();
		Menu();
		Assert.Equal(new[] { "audio_off", "audio_on", "audio_off" }, new[] { Sprite("Audio"), Sprite("Music"), Sprite("SFX") });
		Assert.Equal("42", Text("BestScore"));
		data = DataManager.Instance;
		Assert.Equal(new[] { 2, 3, 4 }, new[] { data.GetLevelState(3), data.GetData(DataManager.DataType.StarsCollected), data.GetData(DataManager.DataType.AmountOfLaunches) });
	}

	[Fact]
	public void PercentageStatRoundsToAWholePercentClampsAtAHundredAndShowsNAWithoutAttempts()
	{
		Menu();
		PlayerPrefsToString stat = GameObject.Find("ConversionsAccuracy").GetComponent<PlayerPrefsToString>();
		// Each row is attempts, successes and the expected text: 2 of 3 is 66.7%, shown as 67%; 9
		// of 4 would be 225% but clamps to 100%; 0 attempts shows N/A whatever the successes.
		foreach (var (total, good, shown) in new[] { (3, 2, "67%"), (4, 9, "100%"), (0, 5, "N/A") })
		{
			PlayerPrefs.SetInt("stat_conversions", total);
			PlayerPrefs.SetInt("stat_conversions_good", good);
			stat.UpdateStat();
			Assert.Equal(shown, Text("ConversionsAccuracy"));
		}
	}

	[Fact]
	public void ListedPiecesAreDraggedOnTheCanvasOrTheScreenAndDropAreasTakeOnlyTheirTag()
	{
		Host.LoadScene("gs_dragdrop");
		Swipe(120, 620, 980, 500);		// Drop, red, onto the red area
		Swipe(120, 500, 1100, 600);		// Snap, blue, onto the red area
		Swipe(640, 620, 800, 100);		// a red sprite, in screen space
		Swipe(640, 340, 800, 300);		// the grey sprite: its tag is not listed
		// Drop stays on the red area, and Snap, refused, goes back to where it started. The
		// screen-space sprite stays where it was let go, and the grey sprite never moved.
		Near(980, 500, "Drop");
		Near(120, 500, "Snap");
		Near(800, 100, "Sprite");
		Near(640, 340, "GreySprite");
		// Only the two pieces let go over the red area reach it, one taken and one refused.
		Assert.Equal(new[] { "drop area took Drop", "drop area refused Snap" }, log);
	}

	[Fact]
	public void TweenBackTakesItsTimeRemoveDestroysWaitHoldsUntilAReleaseActionComesAndLerpFollowsPartWay()
	{
		Host.LoadScene("gs_dragdrop");
		Swipe(120, 380, 600, 380);
		// Just after release the tween piece is still near the drop point; 0.3 s later it is back
		// at its start.
		Assert.True(At("Tween").x > 500);
		Host.Advance(0.3f);
		Near(120, 380, "Tween");

		Swipe(120, 260, 1040, 180);
		// Remove, dropped on the area at (1040, 180), is taken and destroyed, so Find gives null.
		Assert.Null(GameObject.Find("Remove"));
		Assert.Equal(new[] { "drop area took Remove" }, log);

		Swipe(640, 480, 900, 480);
		float x = At("LerpSprite").x;
		// After a 0.3 s drag towards x 900, the lerped sprite has moved more than 60 of the 260
		// units from 640 but has not caught up.
		Assert.True(x > 700 && x < 899, "lerp at " + x);

		Swipe(120, 140, 600, 140);
		InputObject_Movement wait = GameObject.Find("Wait").GetComponent<InputObject_Movement>();
		// Wait stays where it was dropped and keeps IgnoreRaycast until a release action is
		// started by hand; one step after SnapToOriginalPos it is back at (120, 140) without
		// IgnoreRaycast.
		Near(600, 140, "Wait");
		Assert.NotNull(wait.GetComponent<IgnoreRaycast>());
		wait.StartSpecificReleaseAction(InputObject_Movement.ReleaseAction.SnapToOriginalPos);
		Host.Step();
		Near(120, 140, "Wait");
		Assert.Null(wait.GetComponent<IgnoreRaycast>());
	}

	// The scene's PlayerInput is the one the pieces use: a drag frame raises one drag, so the lerped sprite closes a
	// third of its gap to the pointer (followAccuracy 20 x 1/60 s), not five ninths.
	[Fact]
	public void OneDragFrameMovesTheLerpedSpriteOneLerp()
	{
		Host.LoadScene("gs_dragdrop");
		Host.MouseMove(new Vector2(640, 480));
		// Pressing and stepping before the move picks the sprite up, so the next step is the only
		// drag frame: 640 + 300 / 3 = 740.
		Host.MouseDown();
		Host.Step();
		Host.MouseMove(new Vector2(940, 480));
		Host.Step();
		Near(740, 480, "LerpSprite");
	}

	[Fact]
	public void SelectionAnimatesAndMessagesOnItsPhaseOnlyOnceUntilItsResetTime()
	{
		Host.LoadScene("gs_dragdrop");
		SponsorAnimation board = GameObject.Find("SponsorBoard").GetComponent<SponsorAnimation>();
		Host.Step();
		// The offset read here is the base for the 0.25 check once the animation has run.
		float start = board.sponsorMaterial.mainTextureOffset.y;
		Host.MouseMove(new Vector2(360, 380));
		Host.MouseDown();
		Host.Step();
		Host.MouseMove(new Vector2(600, 380));
		// While the pointer is still down, only the down sounds play and the board does not
		// animate. The release plays the up sounds and starts the sponsor animation, which after
		// 1.4 s has moved the texture offset by 0.25.
		Host.Advance(0.1f);
		Assert.Equal(new[] { "sound: card_down", "sound: icon_down" }, log);
		Assert.False(board.animatingSponsor);
		Host.MouseUp();
		Host.Step();
		Assert.Equal(new[] { "sound: card_up", "sound: icon_up" }, log.Skip(2));
		Assert.True(board.animatingSponsor);
		Host.Advance(1.4f);
		Assert.Equal(start + 0.25f, board.sponsorMaterial.mainTextureOffset.y);

		log.Clear();
		// A second selection soon after the first gives no sounds and no animation. After 0.5 s
		// more, the next swipe gives all four sounds and animates again.
		Swipe(600, 380, 360, 380);
		Assert.Empty(log);
		Assert.False(board.animatingSponsor);
		Host.Advance(0.5f);
		Swipe(360, 380, 600, 380);
		Assert.Equal(4, log.Count);
		Assert.True(board.animatingSponsor);
	}

	[Fact]
	public void GooglePlayButtonSignsInThenShowsItsButtonsIgnoringPressesWithinSixTenthsOfASecond()
	{
		Menu();
		// With Online chosen and 0.6 s waited, the first press signs in. The second press, 0.3 s
		// later, is ignored, so the board is still scaled to zero. The third, 0.7 s after the
		// first, shows the buttons.
		Host.Click(online);
		Host.Advance(0.6f);
		Host.Click(googlePlay);
		Host.Advance(0.3f);
		Host.Click(googlePlay);
		Host.Advance(0.4f);
		Transform board = GameObject.Find("Leaderboards").transform;
		Assert.Equal(Vector3.zero, board.localScale);
		Host.Click(googlePlay);
		Host.Advance(0.4f);
		Assert.Equal(Vector3.one, board.localScale);
		Host.Click(leaderboards);
		Host.Advance(0.2f);
		// The ignored press adds nothing, so the record holds just the sign-in and the
		// leaderboards call.
		Assert.Equal(new[] { "signed in", "leaderboards shown" }, SocialController.Instance.record);
	}

	[Fact]
	public void GUIButtonBlocksRepeatTapsForASecondAndARadioGroupKeepsOneChosen()
	{
		Menu();
		// The second click, 0.2 s after the first, falls inside the one-second block, so the music
		// state stays 1. The third, 1.1 s after the first, turns it back to 0.
		Host.Click(music);
		Host.Advance(0.2f);
		Host.Click(music);
		Host.Advance(0.2f);
		Assert.Equal(1, DataManager.Instance.GetData(DataManager.DataType.MusicState));
		Host.Advance(0.7f);
		Host.Click(music);
		Host.Advance(0.2f);
		Assert.Equal(0, DataManager.Instance.GetData(DataManager.DataType.MusicState));
		// While the game is paused a button that does not unpause still sends its message
		Host.Advance(1f);
		Time.timeScale = 0;
		Host.Click(music);
		Host.Step();
		Assert.Equal(1, DataManager.Instance.GetData(DataManager.DataType.MusicState));
		Time.timeScale = 1;

		// Offline starts chosen, and choosing either radio turns the other off.
		Assert.True(Chosen("Offline") && !Chosen("Online"));
		Host.Click(online);
		Assert.True(Chosen("Online") && !Chosen("Offline"));
		Host.Advance(0.6f);
		Host.Click(offline);
		Assert.True(Chosen("Offline") && !Chosen("Online"));
		// In offline mode Google Play does not sign in; it only plays its out sound.
		Host.Click(googlePlay);
		Host.Advance(0.2f);
		Assert.Empty(SocialController.Instance.record);
		Assert.Contains("sound: googleplay_out", log);
	}

	[Fact]
	public void CameraFollowsTheBallTheSwipeTrailRemovesItselfAndThePunchTesterAnswersItsKeys()
	{
		Host.LoadScene("gs_kicking");
		Host.Advance(0.5f);
		Host.Click(new Vector2(640, 480));
		Host.Advance(3.5f);
		Host.PressKey(KeyCode.P);
		SmoothFollow2 follow = Camera.main.GetComponent<SmoothFollow2>();
		// gap measures how far the camera is from its follow point above and behind the target;
		// 0.5 s later it must be under a tenth of its first value.
		Func<float> gap = () => Vector3.Distance(follow.target.position + new Vector3(0, follow.height, -follow.distance), follow.transform.position);
		float far = gap();
		Host.Advance(0.5f);
		Assert.True(gap() < far * 0.1f);
		Host.Drag(new Vector2(640, 100), new Vector2(640, 460), 0.5f);
		Assert.NotNull(GameObject.Find("SwipeTrail(Clone)"));
		// The trail lasts between 4.9 and 5.1 s after the drag ends.
		Host.Advance(4.9f);
		Assert.NotNull(GameObject.Find("SwipeTrail(Clone)"));
		Host.Advance(0.2f);
		Assert.Null(GameObject.Find("SwipeTrail(Clone)"));

		log.Clear();
		Host.LoadScene("gs_dragdrop");
		Transform board = GameObject.Find("SponsorBoard").transform;
		// S changes the board's scale at once, and S, R and M each log their punch in order.
		Host.PressKey(KeyCode.S);
		Assert.NotEqual(Vector3.one, board.localScale);
		Host.PressKey(KeyCode.R);
		Host.PressKey(KeyCode.M);
		Assert.Equal(new[] { "scale punch!", "rotate punch!", "move punch!" }, log);
	}

	[Fact]
	public void ShadowStaysUnderTheKickedBallOnTheGroundAndFadesAsItRises()
	{
		Host.LoadScene("gs_conversions");
		// Wind is set to zero so it cannot move the kicked ball.
		UnityEngine.Object.FindObjectOfType<Wind>().maxWind = 0f;
		Host.Advance(0.5f);
		Host.Click(new Vector2(640, 150));
		Host.Advance(2f);
		Host.Click(new Vector2(640, 480));
		Host.Advance(4f);
		GUIController gui = UnityEngine.Object.FindObjectOfType<GUIController>();
		// Finds the right answer in the questions resource, where each line is tab-separated with
		// the question in column 1 and the answer in column 2; the buttons show answers in upper
		// case.
		string right = ((TextAsset)Resources.Load("questions")).text.Split('\n').First(l => l.Split('\t')[1] == gui.questionText.text).Split('\t')[2];
		Host.Click(gui.answerButtons.First(b => b.buttonText.text == right.ToUpper()).transform.position);
		Host.Advance(3f);
		Host.Drag(new Vector2(640, 100), new Vector2(640, 400), 0.3f);
		Host.Advance(0.4f);
		Transform ball = GameObject.FindWithTag("Ball").transform, shadow = GameObject.Find("Shadow").transform;
		Assert.True(ball.position.y > 1);
		Assert.Null(shadow.parent);
		Assert.Equal(new Vector3(ball.position.x, 0.01f, ball.position.z), shadow.position);
		// Alpha falls linearly with the ball's height above the shadow's 0.01: a ball at y 3.01
		// gives (100 - 30) / 140 = 0.5, checked to three decimals.
		Assert.Equal((100 - (ball.position.y - 0.01f) * 10) / 140, shadow.GetComponent<Renderer>().material.color.a, 3);
	}

	[Fact]
	public void RunnersCrossTheFieldBySideAndReactToTheBallByTeam()
	{
		Host.LoadScene("gs_passingtargets");
		Host.Step();
		Transform team = GameObject.Find("TeamRunner").transform, opposition = GameObject.Find("OppositionRunner").transform;
		float x1 = team.position.x, x2 = opposition.position.x;
		Host.Advance(0.5f);
		// In 0.5 s the team runner moves 4.5 to 7.5 to the left and the opposition runner 4 to 7
		// to the right, with 0.01 of slack.
		Assert.InRange(team.position.x - x1, -7.51f, -4.49f);
		Assert.InRange(opposition.position.x - x2, 3.99f, 7.01f);

		foreach (Transform runner in new[] { team, opposition })
		{
			// Places a ball 1.4 above each runner. After one step the team runner's tag is HasBall
			// and the opposition runner is gone.
			GameObject ball = new GameObject("Ball", typeof(SphereCollider), typeof(Rigidbody));
			ball.tag = "Ball";
			ball.transform.position = runner.position + Vector3.up * 1.4f;
		}
		Host.Step();
		Assert.Equal("HasBall", team.tag);
		Assert.Null(GameObject.Find("OppositionRunner"));
	}
}
