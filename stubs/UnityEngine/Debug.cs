// Stand-in for UnityEngine's Debug (engine, not rebuilt): every line goes to Host.Logged.
namespace UnityEngine
{
	public static class Debug
	{
		static string S(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Host.Log(S(message));
		public static void LogError(object message) => Host.Log("Error: " + S(message));
	}
}
