// Stand-in for the Unity engine: Debug (log to the console) and LogType.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context argument is dropped in this stub. Unity keeps it with the console entry so
        /// the editor can point at that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string trace = message is Exception e ? e.StackTrace ?? "" : "";
            var line = type == LogType.Log ? text : type + ": " + text;
            if (type == LogType.Log || type == LogType.Warning) Console.Out.WriteLine(line);
            else Console.Error.WriteLine(line + (trace.Length > 0 ? "\n" + trace : ""));
            Application.RaiseLog(text, trace, type);
        }
    }
}
