using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Through the splash scene's interface parts (InterfaceParts), then the rules they rest on.
[Collection("Engine")]
public class InterfaceTests
{
	List<string> log = new List<string>();

	void Splash()
	{
		Host.Reset();
		Host.Logged += log.Add;
		Scenes.RegisterAll();
		Host.LoadScene("splash");
	}

	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static void Near(Vector3 expected, Vector3 actual, float within = 0.5f)
	{
		Assert.True((expected - actual).magnitude < within, "expected " + expected + ", got " + actual);
	}

	// Animation lists: the in list moves, fades and sounds; the spinner turns from its start; the button's down and up lists
	[Fact]
	public void SplashElementsPlayTheirAnimationLists()
	{
		Splash();
		Host.Advance(0.3f);
		Assert.NotEqual(0f, Find<Transform>("Spinner").localEulerAngles.z);
		Assert.InRange(Find<Transform>("Points").localScale.x, 0.1f, 0.99f);
		Host.Advance(0.6f);
		Image badge = Find<Image>("Badge");
		Near(new Vector3(-560, 160), badge.transform.localPosition);
		Assert.Equal(1f, badge.color.a, 3);
		Assert.Contains("sound: badge_in", log);

		Image button = Find<Image>("Button");
		Host.MouseMove(new Vector2(80, 260));
		Host.MouseDown();
		Host.Advance(0.55f);
		Assert.Equal(0.9f, button.transform.localScale.x, 3);
		Assert.Equal(1f, button.fillAmount, 3);
		Assert.Null(button.sprite);
		Host.MouseUp();
		Host.Advance(0.2f);
		Assert.Equal(1f, button.transform.localScale.x, 3);
		Assert.Equal(new Vector2(64, 32), new Vector2(button.sprite.rect.width, button.sprite.rect.height));
		Assert.Contains("sound: button_up", log);
	}

	// Flows: "Interface" waits each step in sequence (the in list's total of 1 s), then "InterfaceOut" plays at once
	[Fact]
	public void SplashFlowPlaysItsEventsInSequence()
	{
		Splash();
		Transform badge = Find<Transform>("Badge");
		Host.Advance(0.9f);
		Assert.DoesNotContain("sound: interface", log);
		Host.Advance(0.3f);
		Assert.Contains("sound: interface", log);
		Near(Vector3.zero, badge.localPosition);
		Assert.InRange(badge.localScale.x, 1.1f, 1.49f);
		Host.Advance(0.25f);
		Assert.Equal(1.5f, badge.localScale.x, 2);
		Assert.True(Find<Transform>("Points").localScale.x < 0.9f);
		Host.Advance(0.25f);
		Near(new Vector3(-560, 160), badge.localPosition);
		Assert.Null(GameObject.Find("BadgeTag"));
		Assert.False(Find<Canvas>("PFXFront").enabled);
		Host.Advance(0.25f);
		Assert.Equal(0f, badge.GetComponent<Image>().color.a, 3);
		Assert.Equal(1f, badge.localScale.x, 3);
		Assert.Equal(0f, Find<Transform>("Spinner").localEulerAngles.z, 1);
		Host.Advance(0.2f);
		Assert.Equal("gs_mainmenu", Application.loadedLevelName);
	}

	// Canvas effects: the registered canvases get their cameras; the in list's effect goes on the front canvas, follows the
	// badge and plays after its delay; the spinner's burst moves onto the back canvas; a target's end ends its effect
	[Fact]
	public void SplashEffectsGoOnTheirCanvasAndFollowTheirElement()
	{
		Splash();
		Host.Advance(0.25f);
		Assert.Same(Find<Camera>("PFXFrontCamera"), Find<Canvas>("PFXFront").worldCamera);
		Assert.Same(Find<Camera>("PFXBackCamera"), Find<Canvas>("PFXBack").worldCamera);
		ParticleSystem sparkle = Find<ParticleSystem>("Sparkle(Clone)");
		Assert.Same(Find<Transform>("PFXFront"), sparkle.transform.parent);
		Assert.False(sparkle.isPlaying);
		Host.Advance(0.2f);
		Assert.True(sparkle.isPlaying);
		Assert.Equal(LayerMask.NameToLayer("pfx_front"), sparkle.gameObject.layer);
		Assert.Equal("Front", sparkle.GetComponent<Renderer>().sortingLayerName);
		Assert.Equal(5, sparkle.GetComponent<Renderer>().sortingOrder);
		Near(Find<Transform>("Badge").position, sparkle.transform.position);
		Assert.NotEqual(160f, Find<Transform>("Badge").localPosition.y);

		Host.Advance(1.2f);
		ParticleSystem burst = Find<ParticleSystem>("Burst");
		Assert.Same(Find<Transform>("PFXBack"), burst.transform.parent);
		Assert.True(burst.isPlaying);
		Assert.Equal(LayerMask.NameToLayer("pfx_back"), burst.gameObject.layer);
		Near(Find<Transform>("Spinner").position, burst.transform.position);
		Object.Destroy(Find<Transform>("Badge").gameObject);
		Host.Advance(0.05f);
		Assert.False(sparkle);
	}

	// Canvas and camera wiring: the UI camera set on the main canvas once, an element from Resources and one added under it, one
	// following the badge plus its offsets and one on the swinging sprite from its enabling on
	[Fact]
	public void SplashElementsSitUnderTheMainCanvasAndFollowTheirTargets()
	{
		Splash();
		RectTransform spriteTag = Find<RectTransform>("SpriteTag");
		Near(new Vector3(-124.7f, 0), spriteTag.anchoredPosition);
		Host.Step();
		Canvas main = GameObject.FindWithTag("MainCanvas").GetComponent<Canvas>();
		Assert.Same(GameObject.FindWithTag("UICamera").GetComponent<Camera>(), main.worldCamera);
		Assert.Null(main.GetComponent<GetMainCanvasCamera>());
		Assert.Null(Find<Camera>("UICamera").GetComponent<RegisterUICameraWithMainCanvas>());
		Assert.Same(main.transform, Find<Transform>("Title(Clone)").parent);
		Assert.Equal(new Vector3(0, 300), Find<Transform>("Title(Clone)").localPosition);
		Transform tag = Find<Transform>("BadgeTag");
		Assert.Same(main.transform, tag.parent);
		Transform badge = Find<Transform>("Badge");
		for (int i = 0; i < 3; i++)
		{
			Host.Advance(0.15f);
			Near(badge.position + new Vector3(0, 80), tag.position);
		}
		Assert.Equal(new Vector2(64, 32), spriteTag.sizeDelta);
		Host.Advance(0.55f);
		Near(new Vector3(124.7f, 0), spriteTag.anchoredPosition, 6);

		// A sprite under a parent is followed at its world place; a scaled canvas keeps a new element's prefab layout
		Transform marker = Find<Transform>("Marker");
		Transform holder = new GameObject("Holder").transform;
		holder.position = marker.position;
		marker.SetParent(holder);
		Vector2 before = spriteTag.anchoredPosition;
		Host.Step();
		Near(before, spriteTag.anchoredPosition, 6);
		main.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		Transform title = CanvasManager.Instance.AddNewUIElementFromResources("ui/title").transform;
		Assert.Equal(Vector3.one, title.localScale);
		Assert.Equal(new Vector3(0, 300), title.localPosition);
	}

	static GUIElement Element(string name, Transform parent, GUIElement.IsCanvasObject canvas)
	{
		GameObject g = new GameObject(name, typeof(RectTransform));
		g.transform.SetParent(parent, false);
		GUIElement e = InterfaceParts.Element(g);
		e.isCanvasObject = canvas;
		return e;
	}

	// A preset applies only the parts it flags, a canvas object's position relative to its parent, and its active state always
	[Fact]
	public void PresetsApplyOnlyTheirFlaggedParts()
	{
		Host.Reset();
		Transform parent = new GameObject("parent").transform;
		parent.position = new Vector3(100, 0, 0);
		GUIElement world = Element("world", parent, GUIElement.IsCanvasObject.No);
		GUIElement ui = Element("ui", parent, GUIElement.IsCanvasObject.Yes);
		foreach (GUIElement e in new[] { world, ui })
		{
			e.presets.Add(new GUIElement.Presets { usePosition = true, savedPosition = new Vector3(10, 20, 0), savedScale = Vector3.one * 2, savedRotation = Quaternion.Euler(0, 0, 90) });
			e.presets.Add(new GUIElement.Presets { useScale = true, useRotation = true, savedPosition = Vector3.zero, savedScale = Vector3.one * 2, savedRotation = Quaternion.Euler(0, 0, 90) });
			e.presets.Add(new GUIElement.Presets { activeState = false });
		}
		Host.Step();
		world.UsePreset(0);
		ui.UsePreset(0);
		Near(new Vector3(10, 20, 0), world.transform.position);
		Near(new Vector3(110, 20, 0), ui.transform.position);
		Assert.Equal(Vector3.one, ui.transform.localScale);
		Assert.Equal(0f, ui.transform.eulerAngles.z, 3);
		ui.UsePreset(1);
		Near(new Vector3(110, 20, 0), ui.transform.position);
		Assert.Equal(Vector3.one * 2, ui.transform.localScale);
		Assert.Equal(90f, ui.transform.eulerAngles.z, 1);
		ui.UsePreset(2);
		Assert.False(ui.gameObject.activeSelf);
	}

	// The total sums delays and times, a loop counting time * loopCount; only a flow in sequence waits it, a delay always
	[Fact]
	public void FlowsInSequenceWaitTheTotalPlaybackTime()
	{
		Host.Reset();
		GUIElement e = Element("e", null, GUIElement.IsCanvasObject.No);
		e.animationIn.elementAnimation.AddRange(new[] {
			new GUIElement.AnimationData { eventType = GUIElement.AnimationEventType.Scale, scale = Vector3.one, delay = 0.5f, time = 1 },
			new GUIElement.AnimationData { eventType = GUIElement.AnimationEventType.Scale, scale = Vector3.one, time = 0.2f, loop = true, loopCount = 3 },
			new GUIElement.AnimationData { eventType = GUIElement.AnimationEventType.Scale, scale = Vector3.one, time = 0.2f, loop = true, looptype = GUIElement.LoopType.PingPong, loopCount = 3 } });
		e.animationOut.elementAnimation.Add(new GUIElement.AnimationData { delay = 0.25f, time = 0.5f });
		e.HideAll();
		Assert.Equal(2.7f, e.animationIn.totalPlaybackTime, 4);
		Assert.Equal(0.75f, e.animationOut.totalPlaybackTime, 4);

		e.gameObject.SetActive(false);
		GameObject a = new GameObject("a"), b = new GameObject("b");
		GUIFlow flow = new GameObject("flow").AddComponent<GUIFlow>();
		foreach (bool inSequence in new[] { true, false })
			flow.flowChart.Add(new GUIFlow.Flow { playFlowSequentailly = inSequence, newEvent = {
				new GUIFlow.FlowEvent { newAction = GUIFlow.Action.AnimateIn, guielement = e },
				new GUIFlow.FlowEvent { newAction = GUIFlow.Action.GameObjectActiveState, receiver = inSequence ? a : b },
				new GUIFlow.FlowEvent { newAction = GUIFlow.Action.Delay, time = 0.5f },
				new GUIFlow.FlowEvent { newAction = GUIFlow.Action.InvokeMethod, receiver = e.gameObject, methodToInvoke = "HideAll" } } });
		flow.PlayFlow(1);
		Assert.True(e.gameObject.activeSelf);
		Assert.False(b.activeSelf);
		e.animationIn.show = true;
		Host.Advance(0.45f);
		Assert.True(e.animationIn.show);
		Host.Advance(0.1f);
		Assert.False(e.animationIn.show);

		flow.PlayFlow(0);
		Host.Advance(2.65f);
		Assert.True(a.activeSelf);
		Host.Advance(0.1f);
		Assert.False(a.activeSelf);
	}

	// A limited ping-pong goes out and back and stops; an unlimited clamp restarts; cancelExisting stops another list's tweens
	[Fact]
	public void LoopsRepeatOrEndAndCancelStopsThem()
	{
		Host.Reset();
		GUIElement e = Element("e", null, GUIElement.IsCanvasObject.No);
		e.animationIn.elementAnimation.Add(new GUIElement.AnimationData { eventType = GUIElement.AnimationEventType.Position, pos = new Vector3(10, 0, 0), time = 0.5f, loop = true, looptype = GUIElement.LoopType.PingPong, loopCount = 2 });
		e.animationOut.elementAnimation.Add(new GUIElement.AnimationData { eventType = GUIElement.AnimationEventType.Scale, scale = Vector3.one * 2, time = 0.5f, loop = true, looptype = GUIElement.LoopType.Clamp });
		e.animatehighlight.cancelExisting = true;
		e.animatehighlight.elementAnimation.Add(new GUIElement.AnimationData { eventType = GUIElement.AnimationEventType.RotateTo, rotation = new Vector3(0, 0, 45), time = 0.1f });
		e.AnimateIn();
		e.AnimateOut();
		Host.Advance(0.75f);
		Near(new Vector3(5, 0, 0), e.transform.localPosition);
		Host.Advance(0.35f);
		Near(Vector3.zero, e.transform.localPosition);
		Assert.Equal(1.2f, e.transform.localScale.x, 1);
		e.Highlight();
		Host.Advance(0.5f);
		Near(Vector3.zero, e.transform.localPosition);
		Assert.Equal(1.2f, e.transform.localScale.x, 1);
		Assert.Equal(45f, e.transform.localEulerAngles.z, 1);
	}
}
