// Stand-in for the engine's coroutines: yield instructions and the scheduler the frame loop runs
// after Update (and at the end of the frame for WaitForEndOfFrame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// Waits that many seconds of game (scaled) time.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal static List<Coroutine> _all = new List<Coroutine>();

		internal MonoBehaviour _owner;
		internal IEnumerator _routine;
		internal string _methodName;
		internal bool _done;
		/// The routine and the nested IEnumerators it yielded, innermost on top.
		Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		object _wait;
		float _resumeAt;
		int _frame;

		/// Only on an active object, as in the engine.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine " + methodName + " not started: " + owner.name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine { _owner = owner, _routine = routine, _methodName = methodName };
			c._stack.Push(routine);
			_all.Add(c);
			c.Run();
			return c;
		}

		/// Whether what it waits for is over: a frame (null or any other value), seconds, another
		/// coroutine, an async load, or the end of the frame.
		bool Ready(bool endOfFrame)
		{
			if (_wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || _frame == Time.frameCount)
				return false;
			if (_wait is WaitForSeconds)
				return Time.time >= _resumeAt;
			if (_wait is Coroutine)
				return ((Coroutine)_wait)._done;
			if (_wait is AsyncOperation)
				return ((AsyncOperation)_wait).isDone;
			return true;
		}

		/// Moves the routine on to its next yield; a yielded IEnumerator runs nested at once, and
		/// when it ends the routine that yielded it goes on.
		void Run()
		{
			_frame = Time.frameCount;
			while (_stack.Count > 0)
			{
				IEnumerator top = _stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Host.Report(e);
					_stack.Clear();
					break;
				}
				if (_done)
					return;
				if (!more)
				{
					_stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator)
				{
					_stack.Push((IEnumerator)top.Current);
					continue;
				}
				_wait = top.Current;
				if (_wait is WaitForSeconds)
					_resumeAt = Time.time + ((WaitForSeconds)_wait)._seconds;
				return;
			}
			_done = true;
			_all.Remove(this);
		}

		internal static void Step(bool endOfFrame)
		{
			foreach (Coroutine c in _all.ToArray())
				if (!c._done && c.Ready(endOfFrame))
					c.Run();
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in _all.ToArray())
				if ((object)c._owner == owner && which(c))
				{
					c._done = true;
					_all.Remove(c);
				}
		}

		/// Stops the coroutines of the scripts on that object, or of that script.
		internal static void StopAll(GameObject go, MonoBehaviour owner)
		{
			foreach (Coroutine c in _all.ToArray())
				if ((object)c._owner == owner || (object)c._owner._go == go)
				{
					c._done = true;
					_all.Remove(c);
				}
		}
	}
}
