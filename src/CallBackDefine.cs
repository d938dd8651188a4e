using System;

/// <summary>
/// Per-frame handler of GameObjectListener.
/// </summary>
public delegate void EventCallBack();

/// <summary>
/// Work and completion handler of ThreadHelper; args is the object given with it.
/// </summary>
public delegate void ThreadCallBack(object args);

/// <summary>
/// Timer handler of TimeMgr, called when the interval elapses.
/// </summary>
public delegate void TimeCallBack();

/// <summary>
/// Called by a timer on each update with the time passed since it started.
/// </summary>
public delegate void SecondCallBack(TimeSpan passTime);

/// <summary>
/// Receives the text of a loaded local file, empty when the file does not exist.
/// </summary>
public delegate void LoadCallBack(string data);
