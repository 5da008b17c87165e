// Stand-in of the Unity engine (the host): coroutines and the yield instructions that pause them.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// The yield instructions only carry data. A Coroutine records its owner, routine and wait
	/// state, and the custom instructions report keepWaiting from a predicate or the realtime
	/// clock.
	/// </summary>
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;

		internal IEnumerator routine;

		internal string methodName;

		internal bool stopped;

		internal bool finished;

		internal Func<bool> ready;

		internal bool atEndOfFrame;

		internal bool atFixedStep;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float until;

		public WaitForSecondsRealtime(float time)
		{
			this.until = Time.realtimeSinceStartup + time;
		}

		public override bool keepWaiting
		{
			get { return Time.realtimeSinceStartup < this.until; }
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return this.keepWaiting;
		}

		public void Reset()
		{
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		Func<bool> predicate;

		public WaitUntil(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return !this.predicate(); }
		}
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		Func<bool> predicate;

		public WaitWhile(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return this.predicate(); }
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;

		public bool isDone
		{
			get { return this.done; }
		}

		public float progress
		{
			get { return this.done ? 1f : 0.9f; }
		}
	}
}
