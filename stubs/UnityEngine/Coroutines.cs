// Stand-in for UnityEngine's coroutine types (engine, not rebuilt): YieldInstruction, WaitForSeconds, WaitForEndOfFrame, Coroutine.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal bool done;
		internal Coroutine waiter;	// the coroutine that yielded this one
		IEnumerator e;
		object wait;
		int frame;
		float at;
		bool atEnd;

		internal Coroutine(MonoBehaviour owner, IEnumerator e) { this.owner = owner; this.e = e; }

		internal void Run()
		{
			if (!owner || !owner.gameObject.activeInHierarchy) { Stop(); return; }
			bool more;
			try { more = e.MoveNext(); }
			catch (Exception x) { Debug.LogError(x.ToString()); more = false; }
			if (!more)
			{
				Stop();
				if (waiter != null && !waiter.done) waiter.Run();
				return;
			}
			wait = e.Current;
			frame = Time.frameCount;
			at = Time.time;
			atEnd = Host.endOfFrame;
			if (wait is IEnumerator ie) wait = owner.StartCoroutine(ie);
			if (wait is Coroutine c) { if (c.done) wait = null; else c.waiter = this; }
		}

		internal void Stop() { done = true; Host.routines.Remove(this); }

		// null and WaitForSeconds resume after Update of a later frame; WaitForEndOfFrame at the frame's end.
		internal bool Ready(bool end) =>
			wait is WaitForEndOfFrame ? end && !(atEnd && frame == Time.frameCount)
			: !(wait is Coroutine) && !end && frame < Time.frameCount
				&& (!(wait is WaitForSeconds w) || Time.time + 1e-4f >= at + w.seconds);
	}
}
