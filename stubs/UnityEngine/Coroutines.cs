// Plain stand-in for the Unity engine's coroutines and yield instructions (not the engine rebuilt; no rendering): a
// Coroutine and the instructions it waits on, advanced by FrameLoop.Step.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A yield value that holds its coroutine: Wait(true) when it is yielded, Wait(false) on later frames; true = still waiting.
	internal interface IWait
	{
		bool Wait(bool first);
	}

	public sealed class Coroutine : IWait
	{
		internal readonly MonoBehaviour _owner;
		internal readonly IEnumerator _routine;
		readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		IWait _wait;
		int _frame;
		bool _done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_routine = routine;
			_stack.Push(routine);
		}

		bool IWait.Wait(bool first)
		{
			return !_done;
		}

		// once a frame, from the frame after the one it yielded in
		internal void Resume()
		{
			if (_done || Time.frameCount <= _frame) return;
			try
			{
				if (_wait != null && _wait.Wait(false)) return;
			}
			catch (Exception e)
			{
				Fail(e);
				return;
			}
			Run();
		}

		internal void Run()
		{
			_wait = null;
			try
			{
				while (!_done)
				{
					var top = _stack.Peek();
					var more = top.MoveNext();
					if (_done) return;
					if (!more)
					{
						_stack.Pop();
						if (_stack.Count == 0) Stop();
						continue;
					}
					var current = top.Current;
					var wait = current as IWait;
					var nested = current as IEnumerator;
					if (wait == null && nested != null)
					{
						_stack.Push(nested);
						continue;
					}
					_frame = Time.frameCount;
					if (wait != null && !wait.Wait(true)) continue;
					_wait = wait;
					return;
				}
			}
			catch (Exception e)
			{
				Fail(e);
			}
		}

		void Fail(Exception e)
		{
			Debug.LogError(e);
			Stop();
		}

		internal void Stop()
		{
			_done = true;
			FrameLoop.Coroutines.Remove(this);
		}
	}

	public sealed class WaitForSeconds : IWait
	{
		readonly float _seconds;
		double _until;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}

		bool IWait.Wait(bool first)
		{
			if (first) _until = Time._time + _seconds;
			return first || Time._time < _until;
		}
	}

	public sealed class WaitForSecondsRealtime : IWait
	{
		readonly float _seconds;
		double _until;

		public WaitForSecondsRealtime(float time)
		{
			_seconds = time;
		}

		bool IWait.Wait(bool first)
		{
			if (first) _until = Time._realtime + _seconds;
			return first || Time._realtime < _until;
		}
	}

	// checked when yielded and then once a frame
	public sealed class WaitUntil : IWait
	{
		readonly Func<bool> _predicate;

		public WaitUntil(Func<bool> predicate)
		{
			_predicate = predicate;
		}

		bool IWait.Wait(bool first)
		{
			return !_predicate();
		}
	}

	public sealed class WaitWhile : IWait
	{
		readonly Func<bool> _predicate;

		public WaitWhile(Func<bool> predicate)
		{
			_predicate = predicate;
		}

		bool IWait.Wait(bool first)
		{
			return _predicate();
		}
	}
}
