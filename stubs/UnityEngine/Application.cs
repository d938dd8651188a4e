// Stand-in for the Unity engine: Application (a Linux player; paths under the build output, Quit ends the frame loop).
using System;
using System.Collections.Concurrent;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        // Folder of persistentDataPath: the environment variable that the start script and tests set, else beside the build.
        public const string PersistentPathVariable = "GAME_PERSISTENT_DATA_PATH";

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Always LinuxPlayer here, whatever the host, and isPlaying is always true.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Fixed here; Unity returns the version from the player settings.
        /// </summary>
        public static string version { get { return "1.0.0"; } }
        public static int targetFrameRate { get; set; } = -1;

        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PersistentPathVariable);
                if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string temporaryCachePath
        {
            get { string path = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(path); return path; }
        }

        public static void Quit() { EngineLoop.RequestQuit(); }

        // As in Unity, handlers run on the main thread: what other threads log is handed on at the next frame.
        static readonly ConcurrentQueue<Action> otherThreadLogs = new ConcurrentQueue<Action>();
        internal static int mainThread = Environment.CurrentManagedThreadId;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (Environment.CurrentManagedThreadId == mainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
            else otherThreadLogs.Enqueue(() => logMessageReceived?.Invoke(condition, stackTrace, type));
        }

        internal static void RaiseOtherThreadLogs()
        {
            Action raise;
            while (otherThreadLogs.TryDequeue(out raise)) raise();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, starting at 1280 by 720; in Unity, Screen.width and height are read-only
        /// and follow the display.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }
}
