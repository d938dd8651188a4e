/*
 * Records which thread counts as Unity's main thread and lets worker threads ask whether the
 * dispatcher is active, sleeping or ending themselves while it is not.
 */
using System.Threading;
using UnityEngine;

namespace SoltaTo.Threading
{
	public class MainThreadCheck
	{
		private static Thread mainThread = null;

		public static void Init()
		{
			if (mainThread == null)
			{
				Thread thread = Thread.CurrentThread;
				// Rejects MTA, thread-pool and managed ids above 1; the first accepted caller
				// stays the main thread, and IsMainThread returns false until one is recorded.
				if (thread.GetApartmentState() == ApartmentState.MTA || thread.ManagedThreadId > 1 || thread.IsThreadPoolThread)
				{
					Debuger.LogError("Trying To Init A WorkerThread As The MainThread");
				}
				else
				{
					mainThread = thread;
				}
			}
		}

		public static bool IsMainThread()
		{
			Init();
			return Thread.CurrentThread == mainThread;
		}

		public static bool IsUnityActive()
		{
			MainThreadDispatcher.Init();
			return MainThreadDispatcherHelper.IsActive;
		}

		public static bool IsUnityRunning()
		{
			return MainThreadDispatcherHelper.IsRunning;
		}

		public static void SleepOrAbortIfUnityInactive()
		{
			MainThreadDispatcher.Init();
			while (!MainThreadDispatcherHelper.IsActive && !IsMainThread())
			{
				if (MainThreadDispatcherHelper.IsRunning)
				{
					Thread.Sleep(100);
					continue;
				}
				Thread.CurrentThread.Interrupt();
				Thread.CurrentThread.Join();
			}
		}
	}
}
