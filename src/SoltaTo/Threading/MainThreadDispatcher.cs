using UnityEngine;

namespace SoltaTo.Threading
{
	/// <summary>
	/// The main thread's watcher: created once from the main thread, it keeps
	/// MainThreadDispatcherHelper told whether the game is running and in the foreground, so worker
	/// threads can wait or stop.
	/// </summary>
	public class MainThreadDispatcher : MonoBehaviour
	{
		private static MainThreadDispatcher instance;

		public static void Init()
		{
			if (instance == null && MainThreadCheck.IsMainThread())
			{
				GameObject go = new GameObject("MainThreadDispatcher");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<MainThreadDispatcher>();
			}
		}

		void Awake()
		{
			MainThreadDispatcherHelper.IsRunning = true;
			MainThreadDispatcherHelper.IsActive = true;
		}

		void OnApplicationPause(bool paused)
		{
			MainThreadDispatcherHelper.IsActive = !paused;
		}

		void OnApplicationQuit()
		{
			MainThreadDispatcherHelper.IsActive = false;
			MainThreadDispatcherHelper.IsRunning = false;
		}
	}

	public static class MainThreadDispatcherHelper
	{
		public static volatile bool IsActive;
		public static volatile bool IsRunning;
	}
}
