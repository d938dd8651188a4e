/*
 * Keeps one combined delegate per event name: adding a handler combines it in, removing takes it
 * out and drops the name once none is left, and a broadcast casts the stored delegate to the
 * Callback type of its own arguments before calling it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Events keyed by string, each with handlers of one signature (up to three arguments; adding one
/// of another signature throws). A broadcast calls the handlers of its name when their signature
/// matches its arguments.
/// </summary>
public class LocalEventCenter
{
    private Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    private void Add(string eventType, Delegate handler)
    {
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        // A name not yet present leaves d null, and Delegate.Combine(null, handler) returns the
        // handler alone, so the first add needs no special case.
        eventTable[eventType] = Delegate.Combine(d, handler);
    }

    private void Remove(string eventType, Delegate handler)
    {
        Delegate d;
        if (!eventTable.TryGetValue(eventType, out d))
            return;
        d = Delegate.Remove(d, handler);
        // Delegate.Remove yields null once the last handler is gone, and a handler never added
        // leaves d as it was.
        if (d == null)
            eventTable.Remove(eventType);
        else
            eventTable[eventType] = d;
    }

    private T Get<T>(string eventType) where T : class
    {
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        // The as cast gives null both for an unknown name and for a delegate of another signature,
        // so a broadcast with mismatched types calls nothing and raises no error.
        return d as T;
    }

    public void AddListener(string eventType, Callback handler)
    {
        Add(eventType, handler);
    }

    public void AddListener<T>(string eventType, Callback<T> handler)
    {
        Add(eventType, handler);
    }

    public void AddListener<T, U>(string eventType, Callback<T, U> handler)
    {
        Add(eventType, handler);
    }

    public void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        Add(eventType, handler);
    }

    public void RemoveListener(string eventType, Callback handler)
    {
        Remove(eventType, handler);
    }

    public void RemoveListener<T>(string eventType, Callback<T> handler)
    {
        Remove(eventType, handler);
    }

    public void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
    {
        Remove(eventType, handler);
    }

    public void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        Remove(eventType, handler);
    }

    public void Broadcast(string eventType)
    {
        Callback callback = Get<Callback>(eventType);
        // Delegates are immutable, so the list fetched here is the one that runs even if a handler
        // adds or removes listeners meanwhile.
        if (callback != null)
            callback();
    }

    public void Broadcast<T>(string eventType, T arg1)
    {
        Callback<T> callback = Get<Callback<T>>(eventType);
        if (callback != null)
            callback(arg1);
    }

    public void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Callback<T, U> callback = Get<Callback<T, U>>(eventType);
        if (callback != null)
            callback(arg1, arg2);
    }

    public void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        Callback<T, U, V> callback = Get<Callback<T, U, V>>(eventType);
        if (callback != null)
            callback(arg1, arg2, arg3);
    }
}
