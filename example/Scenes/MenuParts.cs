// The main menu's stats and button parts, under its MainMenu panel: the stats texts, the audio buttons showing their
// saved state, and buttons that input reaches through their colliders (a camera with a PhysicsRaycaster sees world
// units as screen pixels): the Online/Offline radio group animates the Google Play button in and out; that button
// signs in, then shows or hides its leaderboard and achievement buttons.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using S = PlayerPrefsToString.StatDisplay;
using BT = tallelor.ui.ButtonAnimations.ButtonType;
using D = GUIElement.AnimationData;
using T = GUIElement.AnimationEventType;
using tallelor.ui;

public static class MenuParts
{
	public static void Add(GameObject mainMenu)
	{
		Transform m = mainMenu.transform;
		Camera cam = MenuScenes.Add("MenuCamera", null, typeof(Camera), typeof(PhysicsRaycaster)).GetComponent<Camera>();
		cam.transform.position = new Vector3(640, 360, -10);
		cam.orthographic = true;
		cam.orthographicSize = 360;
		MenuScenes.Add("EventSystem", null, typeof(EventSystem));

		Stat("BestScore", m, 660, S.BestScore, "gs_conversions_best");
		Stat("ConversionsAccuracy", m, 620, S.Percentage, "stat_conversions");
		Stat("PassingAccuracy", m, 580, S.Percentage, "stat_passing");

		// Each audio button shows the sprite of its state (0 off, 1 on) and toggles it through AudioController
		Sprite[] states = { new Sprite { name = "audio_off" }, new Sprite { name = "audio_on" } };
		string[] names = { "Audio", "Music", "SFX" };
		DataManager.DataType[] tracked = { DataManager.DataType.CombinedAudioState, DataManager.DataType.MusicState, DataManager.DataType.SFXState };
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Button(names[i], m, 880 + 120 * i, 460);
			b.AddComponent<SetAudioIcon>();
			SpriteSwitchOnState s = b.AddComponent<SpriteSwitchOnState>();
			s.stateToTrack = tracked[i];
			s.switchList = new[] { new SpriteSwitchOnState.SwitchList { spritesToSwitch = b.GetComponent<Image>(), stateSprites = states } };
			Tap(b, AudioController.Instance.gameObject, "Toggle" + names[i]);
		}

		GameObject gp = Button("GooglePlay", m, 1000, 300);
		ButtonAnimations gpa = Animations(gp, BT.Button, gp, "ButtonPushed", false);
		gpa.startAnimatedOut = true;
		gpa.destroyOnOut = false;
		GooglePlayButton g = gp.AddComponent<GooglePlayButton>();
		g.leaderboardBtn = Social("Leaderboards", m, 940, gp, "Showleaderboards");
		g.achievementBtn = Social("Achievements", m, 1060, gp, "ShowAchievements");

		// The radio group's message carries a delay of 0 to the Google Play button; Offline is chosen at first
		ButtonAnimations on = Animations(Button("Online", m, 940, 380), BT.RadioButton, gp, "DelayInAnimation", true);
		ButtonAnimations off = Animations(Button("Offline", m, 1060, 380), BT.RadioButton, gp, "DelayOutAnimation", true);
		on.connectedRadioButtons = new[] { off };
		off.connectedRadioButtons = new[] { on };
		off.state = ButtonAnimations.ButtonState.Down;
	}

	static void Stat(string name, Transform m, float y, S display, string key)
	{
		GameObject g = MenuScenes.Add(name, m, typeof(TextMesh));
		g.transform.position = new Vector3(1000, y);
		PlayerPrefsToString p = g.AddComponent<PlayerPrefsToString>();
		p.textMesh = g.GetComponent<TextMesh>();
		p.displayType = display;
		if (display == S.BestScore) p.prefsID = key;
		else p.attemptStatID = key;
	}

	// An image that takes no interface raycasts, hit through its collider
	static GameObject Button(string name, Transform m, float x, float y)
	{
		GameObject g = MenuScenes.Add(name, m, typeof(RectTransform), typeof(Image), typeof(BoxCollider));
		g.transform.position = new Vector3(x, y);
		((RectTransform)g.transform).sizeDelta = new Vector2(100, 60);
		g.GetComponent<Image>().raycastTarget = false;
		g.GetComponent<BoxCollider>().size = new Vector3(100, 60, 1);
		return g;
	}

	static void Tap(GameObject g, GameObject receiver, string method)
	{
		GUIButton b = g.AddComponent<GUIButton>();
		b.receiver = receiver;
		b.methodToInvoke = method;
		On(g, EventTriggerType.PointerClick, b.ButtonHit);
	}

	// Pressed and released through its EventTrigger; a radio button shows its looper while chosen
	static ButtonAnimations Animations(GameObject g, BT type, GameObject receiver, string method, bool looper)
	{
		ButtonAnimations a = g.AddComponent<ButtonAnimations>();
		a.buttonType = type;
		a.receiver = receiver;
		a.methodToInvoke = method;
		a.buttonInAudio = g.name.ToLower() + "_in";
		a.buttonOutAudio = g.name.ToLower() + "_out";
		a.icon = new Sprite[0];
		a.connectedRadioButtons = new ButtonAnimations[0];
		if (looper) a.looper = MenuScenes.Add(g.name + "Chosen", g.transform);
		On(g, EventTriggerType.PointerDown, a.ButtonDown);
		On(g, EventTriggerType.PointerUp, a.ButtonUp);
		return a;
	}

	// Hidden at first; comes in growing, with a sound, and goes out shrinking
	static GUIElement Social(string name, Transform m, float x, GameObject gp, string method)
	{
		GameObject g = Button(name, m, x, 220);
		g.transform.localScale = Vector3.zero;
		Tap(g, gp, method);
		GUIElement e = InterfaceParts.Element(g);
		e.animationIn.elementAnimation.Add(new D { eventType = T.Scale, scale = Vector3.one, time = 0.3f });
		e.animationIn.elementAnimation.Add(new D { eventType = T.MasterAudio, masterAudioGroupName = name.ToLower() + "_in" });
		e.animationOut.elementAnimation.Add(new D { eventType = T.Scale, scale = Vector3.zero, time = 0.3f });
		return e;
	}

	static void On(GameObject g, EventTriggerType id, Action call)
	{
		EventTrigger t = g.GetComponent<EventTrigger>() ?? g.AddComponent<EventTrigger>();
		EventTrigger.Entry e = new EventTrigger.Entry { eventID = id };
		e.callback.AddListener(d => call());
		t.triggers.Add(e);
	}
}
