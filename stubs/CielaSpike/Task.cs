// Working replacement for Thread Ninja (CielaSpike): the Task that StartCoroutineAsync runs, a coroutine on a worker thread.
using System;
using System.Collections;
using System.Threading;

namespace CielaSpike
{
	/// <summary>
	/// A coroutine that runs on a worker thread. From "yield return Ninja.JumpToUnity" until
	/// "yield return Ninja.JumpBack" it runs on the main thread instead, stepped by the Unity
	/// coroutine that was started with this task, where its other yields wait as usual.
	/// </summary>
	public class Task : IEnumerator
	{
		private readonly IEnumerator routine;
		private bool started;
		private volatile bool inBackground;
		private volatile bool finished;
		private object current;

		public Task(IEnumerator routine)
		{
			this.routine = routine;
		}

		public object Current
		{
			get { return current; }
		}

		/// <summary>
		/// Called by the Unity coroutine each frame: waits while the routine runs on the worker
		/// thread, else steps it here until it yields something to wait for or jumps back.
		/// </summary>
		public bool MoveNext()
		{
			current = null;
			if (!started)
			{
				started = true;
				RunInBackground();
			}
			if (inBackground)
				return true;
			if (finished)
				return false;

			while (routine.MoveNext())
			{
				object yielded = routine.Current;
				if (yielded == Ninja.JumpBack)
				{
					RunInBackground();
					return true;
				}
				if (yielded != Ninja.JumpToUnity)
				{
					current = yielded;
					return true;
				}
			}
			finished = true;
			return false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		// Steps the routine on a worker thread until it ends or jumps to Unity; other yields there
		// do not wait.
		private void RunInBackground()
		{
			inBackground = true;
			ThreadPool.QueueUserWorkItem(state =>
			{
				try
				{
					while (routine.MoveNext())
					{
						if (routine.Current == Ninja.JumpToUnity)
						{
							inBackground = false;
							return;
						}
					}
				}
				catch (Exception e)
				{
					Debuger.LogError(e.ToString());
				}
				finished = true;
				inBackground = false;
			});
		}
	}
}
