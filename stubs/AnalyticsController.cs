// Stand-in for the analytics service (outside code, not rebuilt): a plain stand-in that keeps and
// logs the events submitted, sending nothing.
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsController : MonoBehaviour
{
	static AnalyticsController instance;
	public bool initialised;
	public List<string> events = new List<string>();

	public static AnalyticsController Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject o = new GameObject();
				o.name = "AnalyticsController";
				instance = o.AddComponent<AnalyticsController>();
				DontDestroyOnLoad(o);
			}
			return instance;
		}
	}

	public void Init()
	{
		initialised = true;
	}

	public void SubmitEvent(string eventName, int value)
	{
		events.Add(eventName + " " + value);
		Debug.Log("analytics: " + eventName + " " + value);
	}
}
