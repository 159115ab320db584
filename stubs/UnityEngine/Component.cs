// Stand-in for UnityEngine's Component and Behaviour (engine, not rebuilt).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool awoken, on, started;	// Awake ran; OnEnable ran (no OnDisable since); Start ran

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			go.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; if (go != null) Host.Sync(go); }
		}
		public bool isActiveAndEnabled => go.activeInHierarchy && m_Enabled;
	}
}
