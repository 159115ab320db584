// The interface parts that a scene holds: the canvas tagged MainCanvas with its UI camera, the front
// and back effect canvases and cameras, GUIElements using every event type, the flows "Interface" (in sequence) and
// "InterfaceOut" (at once) using every flow action, an element added from Resources and elements tracking a sprite and an image.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using A = GUIFlow.Action;
using T = GUIElement.AnimationEventType;
using D = GUIElement.AnimationData;
using F = GUIFlow.FlowEvent;
using R = RegisterToCanvasPFXManager.RegisterType;
using O = CanvasPFXManager.DisplayOrder;

public static class InterfaceParts
{
	// Every flow of the scene's GUIFlow starts "Interface" first. The splash also gets a main camera and an EventSystem.
	public static void Add(GUIFlow flow, bool splash)
	{
		if (splash)
		{
			new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
			new GameObject("EventSystem", typeof(EventSystem));
		}
		new GameObject("UICamera", typeof(Camera), typeof(RegisterUICameraWithMainCanvas)).tag = "UICamera";
		Transform main = Canvas("MainCanvas", 0);
		main.tag = "MainCanvas";
		main.gameObject.AddComponent<GetMainCanvasCamera>().c = main.GetComponent<Canvas>();
		main.gameObject.AddComponent<CanvasGetCamera>();

		// Effects go on the front or back canvas, each seen by its camera
		PFXCanvases pfx = main.gameObject.AddComponent<PFXCanvases>();
		pfx.frontCanvas = Register(Canvas("PFXFront", 1).gameObject, R.NewCanvas, O.Front).GetComponent<Canvas>();
		pfx.backCanvas = Register(Canvas("PFXBack", -1).gameObject, R.NewCanvas, O.Back).GetComponent<Canvas>();
		Register(new GameObject("PFXFrontCamera", typeof(Camera)), R.NewCamera, O.Front);
		Register(new GameObject("PFXBackCamera", typeof(Camera)), R.NewCamera, O.Back);
		GameObject sparkle = Effect("Sparkle", null);
		sparkle.AddComponent<ParticleSortingLayer>().sortingOrder = 5;
		Host.RegisterPrefab("pfx/sparkle", sparkle);

		// An animation prefab: its highlight list pulses whatever plays it
		GUIElement pulse = Element(new GameObject("Pulse"));
		pulse.animatehighlight.elementAnimation.Add(new D { eventType = T.Scale, scale = Vector3.one * 1.2f, time = 0.1f, loop = true, looptype = GUIElement.LoopType.PingPong, loopCount = 2 });
		Host.RegisterPrefab("animationprefabs/pulse", pulse.gameObject);

		// The badge comes up from below the screen, fades in with a sound and a sparkle; flows move it by a preset and back
		Image badge = UI<Image>("Badge", main, -560, -460, 120);
		badge.color = new Color(1, 1, 1, 0);
		GUIElement b = Element(badge.gameObject);
		b.isCanvasObject = GUIElement.IsCanvasObject.Yes;
		b.animationIn.elementAnimation.AddRange(new[] {
			new D { eventType = T.Position, pos = new Vector3(-560, 160), time = 0.4f, easing = LeanTweenType.easeInOutSine },
			new D { eventType = T.Alpha, alphaTo = 1, time = 0.4f },
			new D { eventType = T.MasterAudio, masterAudioGroupName = "badge_in", time = 0 },
			new D { eventType = T.CanvasPFX, pfxlocation = "sparkle", displayOrder = O.Front, delay = 0.2f, time = 0 } });
		b.animationOut.elementAnimation.AddRange(new[] { new D { eventType = T.Alpha, alphaTo = 0, time = 0.3f }, new D { eventType = T.Scale, scale = Vector3.one, time = 0.3f } });
		b.animatehighlight.elementAnimation.Add(new D { eventType = T.AnimationPrefab, animationPrefabLocationAndName = "animationprefabs/pulse", prefabAnimationEventType = GUIElement.Action.Highlight, time = 0 });
		b.presets.Add(new GUIElement.Presets { savedPosition = Vector3.zero, usePosition = true, savedScale = new Vector3(1.5f, 1.5f, 1), useScale = true });

		// The button presses down and fills, and comes up with a new image and a sound
		Image button = UI<Image>("Button", main, -560, -100, 120);
		button.raycastTarget = true;
		GUIElement bt = Element(button.gameObject);
		bt.animateOnDown.elementAnimation.AddRange(new[] {
			new D { eventType = T.Scale, scale = Vector3.one * 0.9f, time = 0.1f },
			new D { eventType = T.Fill, fillImage = button, fillFrom = 0, fillto = 1, time = 0.5f } });
		bt.animateOnUp.elementAnimation.AddRange(new[] {
			new D { eventType = T.Scale, scale = Vector3.one, time = 0.1f },
			new D { eventType = T.ChangeImage, imageHolder = button, imageLocationAndName = "images/blank", time = 0 },
			new D { eventType = T.MasterAudio, masterAudioGroupName = "button_up", time = 0 } });
		EventTrigger trigger = button.gameObject.AddComponent<EventTrigger>();
		trigger.triggers.Add(Entry(EventTriggerType.PointerDown, bt.AnimateOnDown));
		trigger.triggers.Add(Entry(EventTriggerType.PointerUp, bt.AnimateOnUp));

		// The spinner turns without end from its start; its out list cancels that, turns it back and plays its burst, then moves it onto the back canvas
		Image spinner = UI<Image>("Spinner", main, -560, -250, 80);
		ParticleSystem burst = Effect("Burst", spinner.transform).GetComponent<ParticleSystem>();
		GUIElement s = Element(spinner.gameObject);
		s.animationIn.animateOnStart = true;
		s.animationIn.elementAnimation.Add(new D { eventType = T.RotateBy, moveVal = 360, time = 1, loop = true, looptype = GUIElement.LoopType.Clamp });
		s.animationOut.cancelExisting = true;
		s.animationOut.elementAnimation.AddRange(new[] {
			new D { eventType = T.RotateTo, rotation = Vector3.zero, time = 0.2f },
			new D { eventType = T.PlayLocalPFX, localPFX = burst, time = 0 },
			new D { eventType = T.LocalCanvasPFX, localPFX = burst, displayOrder = O.Back, delay = 0.1f, time = 0 } });

		Text points = UI<Text>("Points", main, 0, -200, 100);
		points.text = "+10";
		points.gameObject.AddComponent<PointsTextAnimation>();

		// A world sprite swinging side to side in front of the main camera, and an element on the canvas following it
		GameObject marker = new GameObject("Marker", typeof(SpriteRenderer));
		marker.transform.position = new Vector3(-2, 0, 10);
		marker.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("images/blank");
		GUIElement m = Element(marker);
		m.animationIn.animateOnStart = true;
		m.animationIn.elementAnimation.Add(new D { eventType = T.Position, pos = new Vector3(2, 0, 10), time = 1, loop = true, looptype = GUIElement.LoopType.PingPong });
		// Built inactive so that its Awake and OnEnable come after its sprite is set, as in a loaded scene
		GameObject spriteTag = UI<Image>("SpriteTag", main, 0, 0, 10).gameObject;
		spriteTag.SetActive(false);
		spriteTag.AddComponent<UIElementTrackSprite>().refSprite = marker.GetComponent<SpriteRenderer>();
		spriteTag.SetActive(true);

		// An element added from Resources at its place on the canvas, and one that CanvasManager parents under the main
		// canvas, following the badge
		Text title = UI<Text>("Title", null, 0, 300, 400);
		title.text = "INTERFACE";
		Host.RegisterPrefab("ui/title", title.gameObject);
		CanvasManager.Instance.AddNewUIElementFromResources("ui/title");
		Image tag = UI<Image>("BadgeTag", null, 0, 0, 40);
		UIElementTrackImage track = tag.gameObject.AddComponent<UIElementTrackImage>();
		track.target = (RectTransform)badge.transform;
		track.offsets = new Vector2(0, 80);
		CanvasManager.Instance.AddNewUIElement(tag.gameObject);

		foreach (GUIElement e in new[] { b, bt, s, m }) e.HideAll();
		// The first delay lets the elements' Start run first, which the badge's in list needs
		foreach (GUIFlow.Flow f in flow.flowChart) f.newEvent.Insert(0, new F { newAction = A.StartNewFlow, nameOfFlow = "Interface" });
		flow.flowChart.Add(new GUIFlow.Flow { flowName = "Interface", playFlowSequentailly = true, newEvent = {
			new F { newAction = A.Delay, time = 0.1f },
			new F { newAction = A.CanvasState, canvas = pfx.frontCanvas, canvasState = true },
			new F { newAction = A.GameObjectActiveState, receiver = tag.gameObject, goActiveState = true },
			new F { newAction = A.AnimateIn, guielement = b },
			new F { newAction = A.MasterAudio, groupName = "interface" },
			new F { newAction = A.PlaySound },
			new F { newAction = A.InvokeMethod, receiver = b.gameObject, methodToInvoke = "SaveStartPosition" },
			new F { newAction = A.Preset, guielement = b, preset = 0 },
			new F { newAction = A.InvokeMethod, receiver = points.gameObject, methodToInvoke = "AnimateOut" },
			new F { newAction = A.Highlight, guielement = b },
			new F { newAction = A.Delay, time = 0.4f },
			new F { newAction = A.InvokeMethod, receiver = b.gameObject, methodToInvoke = "MoveToStartPosition" },
			new F { newAction = A.StartNewFlow, nameOfFlow = "InterfaceOut" } } });
		flow.flowChart.Add(new GUIFlow.Flow { flowName = "InterfaceOut", newEvent = {
			new F { newAction = A.AnimateOut, guielement = b },
			new F { newAction = A.AnimateOut, guielement = s },
			new F { newAction = A.GameObjectActiveState, receiver = tag.gameObject, goActiveState = false },
			new F { newAction = A.CanvasState, canvas = pfx.frontCanvas, canvasState = false } } });
	}

	// A full-screen canvas drawn in that order
	static Transform Canvas(string name, int order)
	{
		GameObject g = new GameObject(name, typeof(RectTransform), typeof(Canvas));
		g.transform.position = new Vector3(640, 360);
		g.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
		g.GetComponent<Canvas>().sortingOrder = order;
		return g.transform;
	}

	// Its Awake reads the type, so it is set while the object is inactive
	static GameObject Register(GameObject g, R type, O order)
	{
		g.SetActive(false);
		RegisterToCanvasPFXManager r = g.AddComponent<RegisterToCanvasPFXManager>();
		r.registerType = type;
		r.registerAs = order;
		g.SetActive(true);
		return g;
	}

	// An effect of no size, so that it takes no clicks
	static GameObject Effect(string name, Transform parent)
	{
		GameObject g = new GameObject(name, typeof(RectTransform), typeof(ParticleSystem));
		g.transform.SetParent(parent, false);
		g.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		return g;
	}

	// A square graphic at (x, y) from its parent's centre, which takes no clicks
	static G UI<G>(string name, Transform parent, float x, float y, float size) where G : Graphic
	{
		GameObject g = new GameObject(name, typeof(RectTransform), typeof(G));
		g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y);
		g.GetComponent<RectTransform>().sizeDelta = new Vector2(size, size);
		g.GetComponent<G>().raycastTarget = false;
		return g.GetComponent<G>();
	}

	// Its five lists, as the inspector holds them
	public static GUIElement Element(GameObject g)
	{
		return Lists(g.AddComponent<GUIElement>());
	}

	public static GUIElement Lists(GUIElement e)
	{
		e.animationIn = new GUIElement.GUIElementAnimation();
		e.animationOut = new GUIElement.GUIElementAnimation();
		e.animateOnDown = new GUIElement.GUIElementAnimation();
		e.animateOnUp = new GUIElement.GUIElementAnimation();
		e.animatehighlight = new GUIElement.GUIElementAnimation();
		return e;
	}

	static EventTrigger.Entry Entry(EventTriggerType id, System.Action call)
	{
		EventTrigger.Entry e = new EventTrigger.Entry { eventID = id };
		e.callback.AddListener(d => call());
		return e;
	}
}
