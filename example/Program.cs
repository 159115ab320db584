// The example: `dotnet run --project example -- <scene name>` builds that scene, reads typed commands from
// standard input, one a line, steps frames and prints the log and what the interface shows when it changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const string Help = "commands: wait <seconds> | key <KeyCode or letter> | click <x> <y> | swipe <x1> <y1> <x2> <y2> <seconds> | quit   (screen 1280x720, origin bottom-left)";
	static Dictionary<UnityEngine.Object, string> texts = new Dictionary<UnityEngine.Object, string>();
	static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
	static Dictionary<GameObject, Canvas> canvasOf = new Dictionary<GameObject, Canvas>();
	static Dictionary<UnityEngine.Object, string> looks = new Dictionary<UnityEngine.Object, string>();
	static string scene = "";

	public static void Main(string[] args)
	{
		Host.Logged += Console.WriteLine;
		Scenes.RegisterAll();
		Host.LoadScene(args.Length > 0 ? args[0] : "splash");
		Console.WriteLine(Help);
		Report();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "quit") break;
			if (!Run(w)) Console.WriteLine(Help);
			Report();
		}
		PlayerPrefs.Save(); // as Unity does when the application quits
	}

	static bool Run(string[] w)
	{
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		if (w[0] != "key" && n.Contains(float.NaN)) return false;
		if (w[0] == "wait" && n.Length == 1) Host.Advance(n[0]);
		else if (w[0] == "click" && n.Length == 2) Host.Click(new Vector2(n[0], n[1]));
		else if (w[0] == "swipe" && n.Length == 5) Host.Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), n[4]);
		else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], true, out KeyCode k)) Host.PressKey(k);
		else return false;
		return true;
	}

	// Prints the scene loaded, texts new or changed, objects under canvases shown, hidden or removed, images that changed
	// sprite, draggable objects that moved and runners tagged or removed, since the last call.
	static void Report()
	{
		// A scene loaded again under the same name took all the canvases with it.
		bool loaded = Application.loadedLevelName != scene || canvasOf.Count > 0 && canvasOf.Values.All(c => !c);
		if (loaded) Console.WriteLine("scene: " + (scene = Application.loadedLevelName));
		var now = new Dictionary<UnityEngine.Object, string>();
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) now[t] = t.text;
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>()) now[t] = t.text;
		foreach (var kv in now)
			if (!texts.TryGetValue(kv.Key, out string old) || old != kv.Value) Console.WriteLine("text " + kv.Key.name + ": \"" + kv.Value + "\"");
		texts = now;
		var vis = new Dictionary<GameObject, bool>();
		var owner = new Dictionary<GameObject, Canvas>();
		foreach (Canvas c in UnityEngine.Object.FindObjectsOfType<Canvas>())
			foreach (Transform t in c.GetComponentsInChildren<Transform>(true)) { vis[t.gameObject] = t.gameObject.activeInHierarchy; owner[t.gameObject] = c; }
		string Names(bool on) => string.Join(", ", vis.Where(kv => kv.Value == on && (shown.TryGetValue(kv.Key, out bool was) ? was != on : on)).Select(kv => kv.Key.name));
		string s = Names(true), h = Names(false);
		if (s != "") Console.WriteLine("shown: " + s);
		if (h != "") Console.WriteLine("hidden: " + h);
		// An object removed with its canvas went with its scene.
		string r = string.Join(", ", shown.Keys.Where(g => !g && canvasOf[g]).Select(g => g.name));
		if (r != "") Console.WriteLine("removed: " + r);
		shown = vis;
		canvasOf = owner;
		var look = new Dictionary<UnityEngine.Object, string>();
		foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>()) look[i] = "image " + i.name + ": " + (i.sprite ? i.sprite.name : "none");
		foreach (InputObject_Movement m in UnityEngine.Object.FindObjectsOfType<InputObject_Movement>()) look[m] = m.name + " at " + m.transform.position;
		foreach (PlayerManager p in UnityEngine.Object.FindObjectsOfType<PlayerManager>()) look[p] = p.name + " tagged " + p.tag;
		foreach (var kv in look)
			if (looks.TryGetValue(kv.Key, out string was) && was != kv.Value) Console.WriteLine(kv.Value);
		// A runner that the ball took off the field, not one that went with its scene
		foreach (var kv in looks)
			if (kv.Key is PlayerManager && !kv.Key && !loaded) Console.WriteLine("removed: " + kv.Key.name);
		looks = look;
	}
}
