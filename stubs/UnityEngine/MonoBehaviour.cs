// Stand-in for UnityEngine's MonoBehaviour (engine, not rebuilt): Invoke by name on scaled time, coroutines, print.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// The first part runs here, up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			Host.routines.Add(c);
			c.Run();
			return c;
		}

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			var m = Host.Find(GetType(), methodName, false);
			if (m == null) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
			else Host.invokes.Add(new Host.Inv { mb = this, name = methodName, m = m, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() => Host.invokes.RemoveAll(i => i.mb == (object)this);
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.mb == (object)this && i.name == methodName);

		public static void print(object message) => Debug.Log(message);
	}
}
