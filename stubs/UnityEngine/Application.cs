// Stand-in for UnityEngine's Application (engine, not rebuilt): LoadLevel at the end of the frame, OpenURL recorded and logged.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath =>
			Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent");

		public static void LoadLevel(string name) => Host.pendingLevel = name;
		public static void LoadLevel(int index) => Host.pendingLevel = index;

		public static void OpenURL(string url)
		{
			Host.OpenedURLs.Add(url);
			Debug.Log("OpenURL: " + url);
		}
	}
}
