// The drag-and-drop scene. The main camera sees world units as screen pixels, so PlayerInput's ray picks up the pieces
// tagged Red or Blue by their colliders (the grey sprite's tag is not listed). Pieces on the canvas move with the
// EventSystem's drag, the sprites off it in screen space; each piece lets go with its own release action. The drop
// areas take only their tag. The card's InputObject_Selection animates on down and up, and on up scrolls the sponsor
// board, whose PunchTester answers S, R and M.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RA = InputObject_Movement.ReleaseAction;
using D = GUIElement.AnimationData;
using T = GUIElement.AnimationEventType;
using P = InputObject_Selection.ButtonElementEvents.PerformAction;

public static class DragDropScene
{
	public static void Build()
	{
		Camera cam = MenuScenes.Add("Main Camera", null, typeof(Camera)).GetComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(640, 360, -10);
		cam.orthographic = true;
		cam.orthographicSize = 360;
		// Before PlayerInput, so that the EventSystem holds a piece before PlayerInput makes rays pass through it
		MenuScenes.Add("EventSystem", null, typeof(EventSystem));
		PlayerInput.Instance.tagList.AddRange(new[] { "Red", "Blue" });
		RectTransform canvas = (RectTransform)MenuScenes.Add("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
		canvas.position = new Vector3(640, 360);
		canvas.sizeDelta = new Vector2(1280, 720);
		// Off while it is built: the drop areas and the card read their fields as they wake
		canvas.gameObject.SetActive(false);

		Area("RedArea", canvas, 540, "Red");
		Area("BlueArea", canvas, 180, "Blue");
		string[] names = { "Drop", "Snap", "Tween", "Remove", "Wait" };
		RA[] actions = { RA.Drop, RA.SnapToOriginalPos, RA.ReturnToOriginalPos, RA.Remove, RA.WaitForMessage };
		for (int i = 0; i < 5; i++)
			Piece(names[i], canvas, 120, 620 - 120 * i, i % 2 == 0 ? "Red" : "Blue", actions[i]);
		Piece("Sprite", null, 640, 620, "Red", RA.Drop);
		InputObject_Movement lerp = Piece("LerpSprite", null, 640, 480, "Blue", RA.Drop);
		lerp.followType = InputObject_Movement.FollowType.Lerp;
		lerp.followAccuracy = 20;
		Piece("GreySprite", null, 640, 340, "Grey", RA.Drop);

		GameObject board = MenuScenes.Add("SponsorBoard", null, typeof(MeshRenderer), typeof(SponsorAnimation), typeof(PunchTester));
		board.transform.position = new Vector3(640, 60, 10);
		board.GetComponent<SponsorAnimation>().sponsorMaterial = board.GetComponent<Renderer>().material;

		// The card: its back plate and icon grow on down and settle on up, each with a sound
		GameObject card = Piece("Card", canvas, 360, 380, "Blue", RA.Drop).gameObject;
		Lists(card.AddComponent<GUIElement>(), "card");
		card.AddComponent<EventTrigger>();
		InputObject_Selection s = card.AddComponent<InputObject_Selection>();
		var both = new InputObject_Selection.ButtonElementEvents { animateOnDown = P.Yes, animateOnUp = P.Yes };
		s.backPlate = new InputObject_Selection.ButtonElements { events = both };
		s.icon = new InputObject_Selection.ButtonElements { events = both };
		s.overlay = new InputObject_Selection.ButtonElements { events = new InputObject_Selection.ButtonElementEvents() };
		Host.RegisterPrefab("buttonelements/p_ui_emptyelement", MenuScenes.Add("p_ui_emptyelement", null, typeof(RectTransform), typeof(Image)));
		s.CreateIcon();
		Lists(s.icon.guianimator, "icon");
		s.CreateOverlay();
		Lists(s.overlay.guianimator, null);
		s.CreateLabel();
		s.label.text = "CARD";
		s.SetMessageOnPhase(InputObject_Movement.InputPhase.Up, "AnimateSponsor", board);
		canvas.gameObject.SetActive(true);

		// The host prints what the drop areas report
		DropArea.SuccesfulDrop -= Taken;
		DropArea.SuccesfulDrop += Taken;
		DropArea.UnSuccesfulDrop -= Refused;
		DropArea.UnSuccesfulDrop += Refused;
	}

	static void Taken(GameObject g) { Debug.Log("drop area took " + g.name); }
	static void Refused(GameObject g) { Debug.Log("drop area refused " + g.name); }

	static void Area(string name, Transform canvas, float y, string tag)
	{
		GameObject g = MenuScenes.Add(name, canvas, typeof(RectTransform), typeof(Image));
		g.transform.position = new Vector3(1040, y);
		((RectTransform)g.transform).sizeDelta = new Vector2(240, 200);
		DropArea a = g.AddComponent<DropArea>();
		a.containerImage = g.GetComponent<Image>();
		a.compatibleTags = tag;
	}

	// A 100 px piece on the canvas, or a sprite in screen space when there is no canvas
	static InputObject_Movement Piece(string name, Transform canvas, float x, float y, string tag, RA action)
	{
		GameObject g = canvas != null ? MenuScenes.Add(name, canvas, typeof(RectTransform), typeof(Image)) : MenuScenes.Add(name, null, typeof(SpriteRenderer));
		g.transform.position = new Vector3(x, y);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		InputObject_Movement m = g.AddComponent<InputObject_Movement>();
		m.spaceType = canvas != null ? InputObject_Movement.SpaceType.Canvas : InputObject_Movement.SpaceType.ScreenSpace;
		m.onReleaseAction = action;
		return m;
	}

	// The five lists as the inspector holds them; with a sound, down grows the element and up settles it
	static void Lists(GUIElement e, string sound)
	{
		InterfaceParts.Lists(e);
		if (sound == null) return;
		e.animateOnDown.elementAnimation.Add(new D { eventType = T.Scale, scale = Vector3.one * 1.2f, time = 0.1f });
		e.animateOnDown.elementAnimation.Add(new D { eventType = T.MasterAudio, masterAudioGroupName = sound + "_down" });
		e.animateOnUp.elementAnimation.Add(new D { eventType = T.Scale, scale = Vector3.one, time = 0.1f });
		e.animateOnUp.elementAnimation.Add(new D { eventType = T.MasterAudio, masterAudioGroupName = sound + "_up" });
	}
}
