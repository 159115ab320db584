// The splash scene and the main menu scene, built as their Unity scenes hold them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MenuScenes
{
	// A new object under parent (null: the scene root), then its components; interface objects get a RectTransform.
	public static GameObject Add(string name, Transform parent, params Type[] components)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent, false);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	public static Transform Canvas() => Add("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;

	// SplashScreen plays flow 0: show the logo, wait, then call LoadMainMenu on the splash object.
	public static void BuildSplash()
	{
		GameObject logo = Add("SplashLogo", Canvas(), typeof(RectTransform));
		logo.SetActive(false);
		GameObject splash = Add("SplashScreen", null, typeof(GUIFlow));
		var flow = splash.GetComponent<GUIFlow>();
		flow.flowChart.Add(new GUIFlow.Flow { flowName = "splash", newEvent = new List<GUIFlow.FlowEvent> {
			new GUIFlow.FlowEvent { newAction = GUIFlow.Action.GameObjectActiveState, receiver = logo, goActiveState = true },
			new GUIFlow.FlowEvent { newAction = GUIFlow.Action.Delay, time = 2f },
			new GUIFlow.FlowEvent { newAction = GUIFlow.Action.InvokeMethod, receiver = splash, methodToInvoke = "LoadMainMenu" } } });
		splash.AddComponent<SplashScreen>().flowController = flow;
		InterfaceParts.Add(flow, true);
	}

	// The scene select menu (IMGUI buttons at the top left) shows first; its Back shows the main menu panel
	// under the canvas. The sample label draws at the top left with GUILayout. Menu items go under MainMenu.
	public static void BuildMainMenu()
	{
		GameObject mainMenu = Add("MainMenu", Canvas(), typeof(RectTransform));
		mainMenu.SetActive(false);
		Add("SceneSelect", null, typeof(SceneSelectMenu)).GetComponent<SceneSelectMenu>().mainMenuGO = mainMenu;
		Add("SampleInfo", null, typeof(SampleInfo));
		MenuParts.Add(mainMenu);
		LanguageParts.Add(mainMenu);
	}
}
