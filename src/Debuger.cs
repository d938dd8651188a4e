/*
 * Wraps Unity's Debug logging so every message, warning, error and exception passes through one
 * static switch, EnableLog. Each short overload forwards to the variant taking a context object,
 * which alone checks the switch; the format overloads first build their text in one shared
 * StringBuilder.
 */
using System;
using System.Text;
using UnityEngine;

public class Debuger
{
    /// <summary>
    /// A static bool defaults to false, so nothing is logged until callers set this.
    /// </summary>
    public static bool EnableLog;

    private static StringBuilder _builder;

    static Debuger()
    {
        _builder = new StringBuilder();
    }

    public static void Log(object message)
    {
        Debuger.Log(message, null);
    }

    public static void Log(string format, params object[] args)
    {
        // The format is expanded even when logging is off, and the builder itself is passed on as
        // the message.
        Debuger.Log(_builder.AppendFormat(format, args));

        // Emptying the shared builder keeps this message's text out of the next formatted call.
        _builder.Length = 0;
    }

    public static void Log(object message, UnityEngine.Object context)
    {
        if (Debuger.EnableLog)
        {
            UnityEngine.Debug.Log(message, context);
        }
    }
    
    public static void LogError(object message)
    {
        Debuger.LogError(message, null);
    }

    public static void LogError(string format, params object[] args)
    {
        Debuger.LogError(_builder.AppendFormat(format, args));

        _builder.Length = 0;
    }

    public static void LogError(object message, UnityEngine.Object context)
    {
        if (Debuger.EnableLog)
        {
            UnityEngine.Debug.LogError(message, context);
        }
    }
    
    public static void LogWarning(object message)
    {
        Debuger.LogWarning(message, null);
    }

    public static void LogWarning(string format, params object[] args)
    {
        Debuger.LogWarning(_builder.AppendFormat(format, args));

        _builder.Length = 0;
    }

    public static void LogWarning(object message, UnityEngine.Object context)
    {
        if (Debuger.EnableLog)
        {
            UnityEngine.Debug.LogWarning(message, context);
        }
    }

    public static void LogException(Exception exception)
    {
        Debuger.LogException(exception, null);
    }

    public static void LogException(Exception exception, UnityEngine.Object context)
    {
        if (Debuger.EnableLog)
        {
            UnityEngine.Debug.LogException(exception, context);
        }
    }
}
