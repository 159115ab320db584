// Stand-in for UnityEngine's Object (engine, not rebuilt): names, destroyed-is-null, Destroy, Instantiate, FindObjectsOfType.
#pragma warning disable 660, 661, SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Destroyed objects compare equal to null and convert to false. Destroy only queues the object
	/// on Host.dying with its due time. Instantiate clones a GameObject tree first and copies
	/// fields in a second pass, once every clone exists, so references inside the tree point at the
	/// copies.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal string m_name;
		[NonSerialized] internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.m_name : m_name; }
			set { if (this is Component c) c.gameObject.m_name = value; else m_name = value; }
		}

		public override string ToString() => name + " (" + GetType().FullName + ")";

		static bool Null(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Null(a) || Null(b) ? Null(a) && Null(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Null(o);

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (obj) Host.dying.Add((obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g) g.transform.root.gameObject.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static Object[] FindObjectsOfType(Type type) =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.Cast<Object>().Prepend(g))
				.Where(o => !o.destroyed && type.IsInstanceOfType(o)).ToArray();

		// Copies the whole tree: scripts' public and [SerializeField] fields, engine components' fields,
		// references into the tree pointing at the copy; then Awake and OnEnable on the copy.
		public static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object c = (Object)original.MemberwiseClone();
				c.m_name = original.name + "(Clone)";
				return c;
			}
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(src, map);
			foreach (var kv in map.ToArray())
				if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
			copy.m_name = src.name + "(Clone)";
			copy.transform.localPosition = src.transform.position;
			copy.transform.localRotation = src.transform.rotation;
			Host.Sync(copy);
			return map[original];
		}

		static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(true) { m_name = src.m_name, tag = src.tag, layer = src.layer, self = src.self };
			map[src] = g;
			GameObject.all.Add(g);
			foreach (Component c in src.comps)
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children)
			{
				Transform t = Clone(ch.go, map).transform;
				t.parentT = g.transform;
				g.transform.children.Add(t);
			}
			return g;
		}

		static bool Engine(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

		static bool Ser(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| (t.IsArray ? Ser(t.GetElementType())
			: t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Ser(t.GetGenericArguments()[0])
			: t.Assembly == typeof(Object).Assembly && (t.Attributes & TypeAttributes.Serializable) != 0
				&& !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t));

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = Engine(t);
					if (f.IsNotSerialized || !engine && (f.IsInitOnly || !Ser(f.FieldType)
						|| !f.IsPublic && !f.IsDefined(typeof(SerializeField)))) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map), i);
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map));
				return l;
			}
			if (!Ser(t)) return v;
			object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, n, map);
			return n;
		}
	}
}
