// The host's part, the one class Unity lacks: steps frames, feeds mouse and key input, registers scenes and
// prefabs, and sends Unity's messages (found by name on the class or its bases, the most derived winning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		public static event Action<string> Logged;
		public static readonly List<string> OpenedURLs = new List<string>();
		internal static Action beforeOnGUI;	// IMGUI's layout starts again before each OnGUI

		internal class Inv { public MonoBehaviour mb; public string name; public MethodInfo m; public float due, rate; }
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Inv> invokes = new List<Inv>();
		internal static List<(Object obj, float due)> dying = new List<(Object, float)>();
		internal static object pendingLevel;
		internal static bool endOfFrame;
		static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static double time, fixedAcc;

		internal static void Log(string s) => Logged?.Invoke(s);

		// Destroys every object and clears scenes, prefabs, time, input and in-memory PlayerPrefs (read back
		// from their saved file when keepSaved, as at a new start).
		public static void Reset(bool keepSaved = false)
		{
			pendingLevel = null;
			for (int n = 0; n < 5 && GameObject.all.Count > 0; n++)
				foreach (GameObject g in GameObject.all.ToArray()) if (g.transform.parentT == null) DestroyNow(g);
			foreach (GameObject p in Resources.prefabs.Values) Kill(p);
			GameObject.all.Clear();
			routines.Clear(); invokes.Clear(); dying.Clear(); scenes.Clear(); OpenedURLs.Clear();
			Resources.prefabs.Clear(); Resources.cache.Clear();
			time = fixedAcc = 0;
			Time.time = Time.deltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.Clear(keepSaved);
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Logged = null;
		}

		public static void RegisterScene(int buildIndex, string name, Action build) => scenes[name] = (buildIndex, build);

		// Loads at once: destroys what is not kept with DontDestroyOnLoad and builds the scene.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out var s))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in GameObject.all.ToArray()) if (g.transform.parentT == null && !g.keep) DestroyNow(g);
			Application.loadedLevel = s.index;
			Application.loadedLevelName = name;
			s.build();
		}

		static void LoadScene(int index)
		{
			var s = scenes.FirstOrDefault(k => k.Value.index == index);
			if (s.Key == null) Debug.LogError("Level '' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
			else LoadScene(s.Key);
		}

		// The object becomes an asset: no messages, not found by Find*, kept across scene loads.
		public static void RegisterPrefab(string resourcesPath, GameObject prefab)
		{
			prefab.transform.parentT?.children.Remove(prefab.transform);
			prefab.transform.parentT = null;
			foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true)) { t.go.asset = true; GameObject.all.Remove(t.go); }
			Resources.prefabs[resourcesPath] = prefab;
		}

		// One frame: input edges; FixedUpdate and physics per 0.02 s; Start; Update; coroutines; Invokes;
		// LateUpdate; OnGUI; end-of-frame coroutines; pending Destroys; a pending LoadLevel.
		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			Input.NextFrame();
			float dt = Time.deltaTime;
			for (fixedAcc += dt; fixedAcc >= Time.fixedDeltaTime - 1e-6; fixedAcc -= Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			foreach (Component c in Live())
				if (c.on && !c.started) { c.started = true; Send(c, "Start"); }
			Each("Update");
			foreach (Coroutine r in routines.ToArray()) if (!r.done && r.Ready(false)) r.Run();
			foreach (Inv i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time + 1e-4f < i.due) continue;
				if (!i.mb) { invokes.Remove(i); continue; }
				if (i.rate > 0f) i.due += i.rate; else invokes.Remove(i);
				Call(i.mb, i.m, null);
			}
			Each("LateUpdate");
			Each("OnGUI");
			endOfFrame = true;
			foreach (Coroutine r in routines.ToArray()) if (!r.done && r.Ready(true)) r.Run();
			endOfFrame = false;
			foreach (var d in dying.ToArray())
				if (Time.time + 1e-4f >= d.due) { dying.Remove(d); DestroyNow(d.obj); }
			if (pendingLevel != null)
			{
				object l = pendingLevel;
				pendingLevel = null;
				if (l is int i) LoadScene(i); else LoadScene((string)l);
			}
		}

		// Frames until that much unscaled time has passed.
		public static void Advance(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3); n > 0; n--) Step();
		}

		// Input.mousePosition is in screen pixels, origin bottom-left; edges show at the next Step.
		public static void MouseMove(Vector2 screenPos) => Input.pos = new Vector3(screenPos.x, screenPos.y, 0f);
		public static void MouseDown() => Input.want = true;
		public static void MouseUp() => Input.want = false;
		public static void Click(Vector2 pos)
		{
			MouseMove(pos); MouseDown(); Step(); MouseUp(); Step();
		}
		public static void Drag(Vector2 from, Vector2 to, float seconds)
		{
			MouseMove(from); MouseDown(); Step();
			int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
			for (int i = 1; i <= n; i++) { MouseMove(Vector2.Lerp(from, to, (float)i / n)); Step(); }
			MouseUp(); Step();
		}
		public static void PressKey(KeyCode key)
		{
			Input.wantKeys.Add(key); Step(); Input.wantKeys.Remove(key); Step();
		}

		static IEnumerable<Component> Live() =>
			GameObject.all.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.ToArray());

		static void Each(string message)
		{
			foreach (Component c in Live())
				if (c.on && c.started && !c.destroyed)
				{
					MethodInfo m = Find(c.GetType(), message, false);
					if (m == null) continue;
					if (message == "OnGUI") beforeOnGUI?.Invoke();
					Call(c, m, null);
				}
		}

		static void Send(Component c, string message)
		{
			MethodInfo m = Find(c.GetType(), message, false);
			if (m != null) Call(c, m, null);
		}

		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo r)) return r;
			for (Type t = type; r == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethod && m.GetParameters().Length <= 1).ToList();
				r = ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms.FirstOrDefault();
			}
			return methods[(type, name, withArg)] = r;
		}

		// Calls a script's method as the engine does: an exception is logged, not thrown; a returned IEnumerator
		// runs as a coroutine.
		internal static void Call(Component c, MethodInfo m, object arg)
		{
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null
				: new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (Exception x) { Debug.LogError((x.InnerException ?? x).ToString()); }
		}

		// Brings the tree's messages in line with its state: Awake on first activation, OnEnable and
		// OnDisable as each component turns on or off; coroutines stop on an inactive object.
		internal static void Sync(GameObject g)
		{
			if (g.destroyed) return;
			if (!g.activeInHierarchy) routines.RemoveAll(r => r.owner.go == g && (r.done = true));
			foreach (Component c in g.comps.ToArray())
			{
				if (c.destroyed) continue;
				if (!c.awoken && g.activeInHierarchy) { c.awoken = true; Send(c, "Awake"); }
				bool on = g.activeInHierarchy && !c.destroyed && (!(c is Behaviour b) || b.enabled);
				if (on != c.on) { c.on = on; Send(c, on ? "OnEnable" : "OnDisable"); }
			}
			foreach (Transform t in g.transform.children.ToArray()) Sync(t.go);
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				g.transform.parentT?.children.Remove(g.transform);
				Disable(g);
				Kill(g);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c.on) { c.on = false; Send(c, "OnDisable"); }
				if (c.awoken) Send(c, "OnDestroy");
				c.destroyed = true;
				c.go.comps.Remove(c);
				routines.RemoveAll(r => r.owner == c && (r.done = true));
			}
			else o.destroyed = true;
		}

		static void Disable(GameObject g)
		{
			foreach (Component c in g.comps.ToArray()) if (c.on) { c.on = false; Send(c, "OnDisable"); }
			foreach (Transform t in g.transform.children.ToArray()) Disable(t.go);
		}

		static void Kill(GameObject g)
		{
			foreach (Component c in g.comps.ToArray()) if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.go);
			routines.RemoveAll(r => r.owner.go == g && (r.done = true));
			foreach (Component c in g.comps) c.destroyed = true;
			g.destroyed = true;
			GameObject.all.Remove(g);
		}
	}
}
