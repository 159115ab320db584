// Stand-in for UnityEngine's GameObject (engine, not rebuilt): components, active state, tags, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();	// live objects, in creation order
		[NonSerialized] internal List<Component> comps = new List<Component>();
		[NonSerialized] internal bool self = true, keep, asset;
		public string tag = "Untagged";
		public int layer;

		internal GameObject(bool bare) { }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			m_name = name;
			all.Add(this);
			comps.Add(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			comps[0].go = this;
			foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform => (Transform)comps[0];
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => !destroyed && !asset && self && (transform.parentT == null || transform.parentT.go.activeInHierarchy);
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Host.Sync(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in GetComponentsInChildren<Transform>(true)) t.go.self = state;
			Host.Sync(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { r.m_Type0, r.m_Type1 })
					if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
			if (type == typeof(RectTransform) && !(transform is RectTransform))
			{
				var rt = new RectTransform();
				transform.MoveTo(rt);
				comps[0] = rt;
				return rt;
			}
			if (typeof(Transform).IsAssignableFrom(type)) return transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			Host.Sync(this);
			return c;
		}

		public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(this, includeInactive, l);
			return l.ToArray();
		}
		static void Collect<T>(GameObject g, bool inactive, List<T> l)
		{
			if (!inactive && !g.activeInHierarchy) return;
			l.AddRange(g.GetComponents<T>());
			foreach (Transform c in g.transform.children) Collect(c.go, inactive, l);
		}
		public T GetComponentInParent<T>()
		{
			// Inactive objects are searched too, whereas Unity's parameterless
			// GetComponentInParent skips inactive ones.
			for (Transform t = transform; t != null; t = t.parentT)
				if (t.go.GetComponent(typeof(T)) is T c) return c;
			return default;
		}

		// Calls the method on every script of an active object, with or without its one argument.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			if (activeInHierarchy)
				foreach (Component c in comps.ToArray())
				{
					var m = c.destroyed ? null : Host.Find(c.GetType(), methodName, true);
					if (m == null) continue;
					got = true;
					Host.Call(c, m, value);
				}
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only an exact name is matched here; Unity's Find also walks a path containing '/'.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.m_name == name);
		/// <summary>
		/// An undefined tag simply gives null here, whereas Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}
}
