/*
 * Mirrors every Unity log message into a per-day text file under the persistent data path, and
 * keeps error and exception text in an in-memory list. HandleLog only queues messages from the log
 * callback, and Update drains that queue once per frame, writing each entry with its own
 * timestamp. Start must run first, because it sets the output path and subscribes the handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class LogOut : MonoBehaviour
{
    List<string> Lines = new List<string>();
    private string outpath;
    List<string> WriteTxt = new List<string>();

    GUIStyle style = new GUIStyle();
    private Vector2 scrollPosition;

    public LogOut()
    {
    }

    private void Start()
    {
        // The file name carries only the date, so a restart on the same day deletes and replaces
        // that day's earlier log.
        outpath = PathUtil.persistentDataPath + "OutLog_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
        Debug.Log("Log_" + outpath);
        if (File.Exists(outpath))
        {
            File.Delete(outpath);
        }

        Application.logMessageReceived += HandleLog;
        style.fontSize = 18;
        style.alignment = TextAnchor.MiddleLeft;
        style.wordWrap = true;
        style.normal.textColor = Color.red;
    }

    private void Update()
    {
        if (WriteTxt.Count > 0)
        {           
            //ToArray
            string[] temp = WriteTxt.ToArray();
            // Opens in append mode, and each frame's batch ends with a blank separator. Looping
            // over a copy lets the loop remove entries from WriteTxt without changing the
            // collection it walks.
            using (StreamWriter writer = new StreamWriter(outpath, true, UTF8Encoding.UTF8))
            {
                foreach (string e in temp)
                {
                    if(!string.IsNullOrEmpty(e))
                    {
                        writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ffff") + "\t" + e);
                    }
                    // Empty entries, such as a blank stack trace, are left out of the file but
                    // still removed from the queue.
                    WriteTxt.Remove(e);
                }
                writer.WriteLine("\n");
            }
        }    
    }

    private void HandleLog(string errorString, string stackTrace, LogType type)
    {
        WriteTxt.Add(errorString);
        WriteTxt.Add(stackTrace);

        if (type == LogType.Exception || type == LogType.Error)
        {
            Log(errorString);
            Log(stackTrace);
        }
    }

    /// <summary>
    /// Joins the arguments with a comma and space, so ("a", 2) becomes "a, 2".
    /// </summary>
    private void Log(params object[] objs)
    {
        string text = "";
        for (int i = 0; i < objs.Length; ++i)
        {
            if (i == 0)
                text += objs[i].ToString();
            else
                text += ", " + objs[i].ToString();
        }

        if (Application.isPlaying)
        {
            Lines.Add(text);
        }
    }
}
