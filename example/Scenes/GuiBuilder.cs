// GuiBuilder.Build(SimpleMiniGameController controller) -> GUIController: builds the EventSystem and the in-game GUI (canvas tagged "GUI"); call it with the controller's object still inactive (its Awake finds the GUI by tag), then activate that object.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the whole interface in code. Build makes an EventSystem and a root canvas object carrying
/// GUIController and GUIFlow. It then creates every panel, label and button under that root and
/// stores each in a GUIController field, plus two in a Kicking_Conversions controller. Positions
/// are screen pixels in a 1280 by 720 layout, with each element centred on its (x, y). Pop gives
/// elements scale animations and leaves them inactive. Button and Click route taps through an
/// EventTrigger to a GUIButton, which sends a named message to the controller's object.
/// </summary>
public static class GuiBuilder
{
	public static GUIController Build(SimpleMiniGameController controller)
	{
		// Every Click below depends on an EventSystem to deliver its PointerClick, so without this
		// object no button or answer reacts to taps.
		new GameObject("EventSystem").AddComponent<EventSystem>();
		// The root is centred at (640, 360) with size 1280 by 720, so it covers the whole layout
		// that the children's absolute positions assume.
		RectTransform t = Node("GUI", null, 640, 360, 1280, 720);
		t.gameObject.tag = "GUI";
		t.gameObject.AddComponent<Canvas>();
		GUIController gui = t.gameObject.AddComponent<GUIController>();
		gui.controller = controller;
		// The chained assignment keeps the GUIFlow both in gui.flow and in a local, so the banner
		// flows can be added to it further down.
		GUIFlow flow = gui.flow = t.gameObject.AddComponent<GUIFlow>();
		GameObject game = controller.gameObject;

		// The bar along the top with the best score; lives or rounds top left, the time bar along the bottom; scores top right
		gui.inGameBG = Panel("InGameBG", t, 640, 690, 1280, 60);
		gui.highScoreText = Label(gui.inGameBG.transform, "HighScore", 640, 690, 300, 50, "");
		// A zero width gives this panel no Image, so it is only a group to show or hide; its
		// children keep their own sizes and positions.
		gui.timer = Panel("Timer", t, 640, 360, 0, 0);
		gui.timerDescription = Label(gui.timer.transform, "TimerDescription", 120, 690, 200, 40, "");
		gui.timerText = Label(gui.timer.transform, "TimerValue", 120, 650, 200, 40, "");
		gui.timerBar = Node("TimerBar", gui.timer.transform, 640, 15, 1280, 30).gameObject.AddComponent<Image>();
		// Without this, the full-width bar along the bottom would catch taps meant for the game.
		gui.timerBar.raycastTarget = false;
		gui.scores = Panel("Scores", t, 640, 360, 0, 0);
		gui.scoreDescription = Label(gui.scores.transform, "ScoreDescription", 1060, 690, 200, 40, "");
		gui.scoreTexts = new Text[4];
		for (int i = 0; i < 4; i++)
			gui.scoreTexts[i] = Label(gui.scores.transform, "Score" + i, 1060, 650 - 36 * i, 200, 34, "");
		gui.windicator = Panel("Windicator", t, 640, 360, 0, 0);
		gui.windText = Label(gui.windicator.transform, "Wind", 640, 630, 300, 40, "");
		gui.distanceText = Label(gui.windicator.transform, "Distance", 640, 590, 300, 40, "");

		// The question and its four answers: each answer's blocker lies over it as a later sibling
		gui.questionPanel = Panel("Question", t, 640, 360, 0, 0);
		gui.questionText = Label(gui.questionPanel.transform, "QuestionText", 640, 560, 1100, 120, "");
		gui.answerButtons = new QuestionButton[4];
		for (int i = 0; i < 4; i++)
		{
			// i % 2 picks the column and i / 2 picks the row, giving a 2 by 2 grid; for example, i
			// = 3 gives (880, 180).
			float x = 400 + 480 * (i % 2), y = 330 - 150 * (i / 2);
			RectTransform r = Node("Answer" + i, gui.questionPanel.transform, x, y, 440, 110);
			QuestionButton b = gui.answerButtons[i] = r.gameObject.AddComponent<QuestionButton>();
			b.buttonIndex = i;
			b.btnBackplate = r.gameObject.AddComponent<Image>();
			// The text has the same rect as the answer, and Label turns off its raycast so the tap
			// reaches the backplate Image underneath.
			b.buttonText = Label(r, "Answer" + i + "Text", x, y, 440, 110, "");
			b.stateSprites = new QuestionButton.StateSprites();
			b.guiController = gui;
			// This is null when the controller is not a Kicking_Conversions.
			b.controller = controller as Kicking_Conversions;
			Click(r.gameObject, b.ButtonPushed);
			// The blocker's Image keeps its default raycast target, so while the blocker is active
			// it takes taps instead of the answer. It starts inactive, which leaves all four
			// answers clickable.
			b.buttonBlocker = Node("Answer" + i + "Blocker", gui.questionPanel.transform, x, y, 440, 110).gameObject;
			b.buttonBlocker.AddComponent<Image>();
			b.buttonBlocker.SetActive(false);
		}

		gui.banner = Panel("Banner", t, 640, 420, 1280, 140);
		gui.bannerTitle = Label(gui.banner.transform, "BannerTitle", 640, 440, 1200, 70, "");
		gui.bannerSubtitle = Label(gui.banner.transform, "BannerSubtitle", 640, 390, 1200, 40, "");
		// This is the GUIElement that Panel added through Pop; both banner flows act on it.
		GUIElement e = gui.banner.GetComponent<GUIElement>();
		flow.flowChart.Add(Flow("ShowNotificationBanner", Ev(GUIFlow.Action.AnimateIn, e, 0)));
		// The second flow shows the banner, holds it for 1.5 s, scales it out, waits 0.3 s (the
		// length Anim gives the scale-out) and then sets the banner's active state.
		flow.flowChart.Add(Flow("ShowAndHideNotificationBanner", Ev(GUIFlow.Action.AnimateIn, e, 0), Ev(GUIFlow.Action.Delay, e, 1.5f),
			Ev(GUIFlow.Action.AnimateOut, e, 0), Ev(GUIFlow.Action.Delay, e, 0.3f), Ev(GUIFlow.Action.GameObjectActiveState, e, 0)));
		InterfaceParts.Add(flow, false);

		gui.countdownText = Label(t, "Countdown", 640, 360, 300, 200, "");
		gui.gameNameText = Label(t, "GameName", 640, 560, 1000, 80, "");
		gui.allScoresText = Label(t, "AllScores", 640, 330, 800, 300, "");
		// Pop gives each of these labels a GUIElement and hides it, so none of them is visible
		// until shown.
		Pop(gui.countdownText.gameObject);
		Pop(gui.gameNameText.gameObject);
		Pop(gui.allScoresText.gameObject);
		gui.pauseButton = Button(t, 1230, 600, 80, "II", game, "Pause");
		gui.pauseButton.SetActive(false);

		// The multiplayer ready screen: its button also takes itself away
		gui.progress = Panel("Progress", t, 640, 360, 0, 0);
		gui.readyText = Label(gui.progress.transform, "Ready", 640, 420, 800, 80, "");
		// Button's object holds a single EventTrigger whose first entry is the click added by
		// Click, so this listener runs after ButtonHit in the order the listeners were added.
		Button(gui.progress.transform, 640, 300, 300, "READY", game, "ProgressButtonPushed").GetComponent<EventTrigger>().triggers[0].callback.AddListener(d => gui.DisableProgressButton());

		// Full-screen panels, which stop clicks reaching what lies under them
		gui.playerSelect = Panel("PlayerSelect", t, 640, 360, 1280, 720);
		string[] counts = { "One", "Two", "Three", "Four" };
		for (int i = 0; i < 4; i++)
			Button(gui.playerSelect.transform, 640, 480 - 100 * i, 300, (i + 1) + (i == 0 ? " PLAYER" : " PLAYERS"), game, counts[i] + "Player");
		gui.tutorial = Panel("Tutorial", t, 640, 360, 1280, 720);
		Label(gui.tutorial.transform, "TutorialText", 640, 450, 1100, 300, "ANSWER THE QUESTION, THEN SWIPE UP TO KICK THE BALL BETWEEN THE POSTS");
		Button(gui.tutorial.transform, 640, 150, 300, "CONTINUE", game, "CloseTutorialPanel");
		gui.gameOver = Panel("GameOver", t, 640, 360, 1280, 720);
		Label(gui.gameOver.transform, "GAME OVER", 640, 560, 800, 80, "GAME OVER");
		gui.finalScoreText = Label(gui.gameOver.transform, "FinalScore", 640, 460, 800, 80, "");
		EndButtons(gui.gameOver.transform, game);
		gui.winner = Panel("Winner", t, 640, 360, 1280, 720);
		gui.winnerText = Label(gui.winner.transform, "WinnerList", 640, 450, 800, 300, "");
		EndButtons(gui.winner.transform, game);
		gui.pausePanel = Panel("Pause", t, 640, 360, 1280, 720);
		Label(gui.pausePanel.transform, "PAUSED", 640, 560, 800, 80, "PAUSED");
		// RESUME sends the same "Pause" message as the pause button.
		Button(gui.pausePanel.transform, 640, 400, 300, "RESUME", game, "Pause");
		EndButtons(gui.pausePanel.transform, game);

		Kicking_Conversions kc = controller as Kicking_Conversions;
		if (kc != null)
		{
			kc.distanceText = gui.distanceText;
			// This is the RectTransform that Node created for the bar, so the controller moves or
			// sizes the same object the Image draws.
			kc.timerObject = gui.timerBar.GetComponent<RectTransform>();
		}
		return gui;
	}

	// An interface object centred on screen pixel (x, y)
	static RectTransform Node(string name, Transform parent, float x, float y, float w, float h)
	{
		RectTransform r = new GameObject(name).AddComponent<RectTransform>();
		// The parent is set before the position, so the position below is in screen space. For
		// that reason a child's (x, y) never depends on where its parent sits.
		r.SetParent(parent);
		r.position = new Vector3(x, y, 0);
		r.sizeDelta = new Vector2(w, h);
		return r;
	}

	// A hidden element with a GUIElement that scales it in (back from a banner's scale-out), out and highlighted; sized ones have an Image, taking clicks when full-screen
	static GameObject Panel(string name, Transform parent, float x, float y, float w, float h)
	{
		GameObject g = Node(name, parent, x, y, w, h).gameObject;
		if (w > 0)
			g.AddComponent<Image>().raycastTarget = h == 720;
		return Pop(g);
	}

	static GameObject Pop(GameObject g)
	{
		GUIElement e = g.AddComponent<GUIElement>();
		e.animationIn = Anim(Vector3.one, false);
		e.animationOut = Anim(Vector3.zero, false);
		e.animatehighlight = Anim(Vector3.one * 1.2f, true);
		e.animateOnDown = new GUIElement.GUIElementAnimation();
		e.animateOnUp = new GUIElement.GUIElementAnimation();
		// Every element made through Pop starts inactive.
		g.SetActive(false);
		return g;
	}

	static GUIElement.GUIElementAnimation Anim(Vector3 scale, bool pingPong)
	{
		GUIElement.AnimationData d = new GUIElement.AnimationData();
		d.eventType = GUIElement.AnimationEventType.Scale;
		d.scale = scale;
		d.time = 0.3f;
		d.loop = pingPong;
		// loopCount is set even when loop is false, and only the ping-pong highlight uses it.
		d.loopCount = 2;
		GUIElement.GUIElementAnimation a = new GUIElement.GUIElementAnimation();
		a.elementAnimation.Add(d);
		// A ping-pong runs 0.3 s out and 0.3 s back, which is the two loops of 0.3 s, so it plays
		// for 0.6 s; the others play for one 0.3 s pass.
		a.totalPlaybackTime = pingPong ? 0.6f : 0.3f;
		return a;
	}

	static Text Label(Transform parent, string name, float x, float y, float w, float h, string s)
	{
		Text t = Node(name, parent, x, y, w, h).gameObject.AddComponent<Text>();
		t.text = s;
		// Labels never take taps, so a button's own label leaves the tap to the button beneath it.
		t.raycastTarget = false;
		return t;
	}

	/// <summary>
	/// Each call adds a new EventTrigger with one PointerClick entry, and the lambda drops the
	/// event data. Build relies on this when it reads triggers[0] of a button.
	/// </summary>
	static void Click(GameObject g, System.Action call)
	{
		EventTrigger.Entry e = new EventTrigger.Entry();
		e.eventID = EventTriggerType.PointerClick;
		e.callback.AddListener(d => call());
		g.AddComponent<EventTrigger>().triggers.Add(e);
	}

	// A tapped GUIButton sends its message to the receiver; it unpauses first, as buttons on the pause panel must
	static GameObject Button(Transform parent, float x, float y, float w, string label, GameObject receiver, string method)
	{
		// Every button is 80 pixels high and its object is named after its label text.
		GameObject g = Node(label, parent, x, y, w, 80).gameObject;
		g.AddComponent<Image>();
		g.AddComponent<BoxCollider>();
		GUIButton b = g.AddComponent<GUIButton>();
		b.receiver = receiver;
		b.methodToInvoke = method;
		b.shouldUnpause = true;
		Label(g.transform, label + " label", x, y, w, 80, label);
		Click(g, b.ButtonHit);
		return g;
	}

	static void EndButtons(Transform parent, GameObject game)
	{
		// RETRY and QUIT sit 200 pixels to either side of the centre line at x = 640.
		Button(parent, 440, 150, 300, "RETRY", game, "Retry");
		Button(parent, 840, 150, 300, "QUIT", game, "Quit");
	}

	static GUIFlow.Flow Flow(string name, params GUIFlow.FlowEvent[] events)
	{
		GUIFlow.Flow f = new GUIFlow.Flow();
		f.flowName = name;
		// The events are kept in the order given, which is the order of the sequence.
		f.newEvent.AddRange(events);
		return f;
	}

	// An event of the banner's flows (a delay's time; GameObjectActiveState hides the banner)
	static GUIFlow.FlowEvent Ev(GUIFlow.Action a, GUIElement e, float time)
	{
		GUIFlow.FlowEvent f = new GUIFlow.FlowEvent();
		f.newAction = a;
		f.guielement = e;
		f.time = time;
		// The receiver is the element's own object.
		f.receiver = e.gameObject;
		return f;
	}
}
