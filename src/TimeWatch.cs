/*
 * Start stores Environment.TickCount in milliseconds, Stop resets it to zero, and Log does
 * nothing.
 */
using UnityEngine;
using System;

public class TimeWatch : Singleton<TimeWatch>
{
    private int _StartTime;
    public void Start()
    {
        _StartTime = Environment.TickCount;
    }
    public void Stop()
    {
        _StartTime = 0;
    }
    public void Log(string str)
    {
    }
}
