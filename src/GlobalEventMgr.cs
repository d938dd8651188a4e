/*
 * Gives the program one place to add, remove and broadcast string-keyed events, forwarding every
 * call unchanged to a private LocalEventCenter held by the singleton. The overloads for zero to
 * three arguments pass their type arguments explicitly, so the handler and broadcast types are
 * fixed where each call is made.
 */
using UnityEngine;

public class GlobalEventMgr : Singleton<GlobalEventMgr>
{
    /// <summary>
    /// Created along with the singleton, so listeners stay registered for as long as this instance
    /// lives unless they are removed.
    /// </summary>
    LocalEventCenter EventCenter = new LocalEventCenter();
    public void AddListener(string eventType, Callback handler)
    {
        EventCenter.AddListener(eventType, handler);
    }

    public void AddListener<T>(string eventType, Callback<T> handler)
    {
        EventCenter.AddListener<T>(eventType, handler);
    }

    public void AddListener<T, U>(string eventType, Callback<T, U> handler)
    {
        EventCenter.AddListener<T, U>(eventType, handler);
    }

    public void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        EventCenter.AddListener<T, U, V>(eventType, handler);
    }

    public void RemoveListener(string eventType, Callback handler)
    {
        EventCenter.RemoveListener(eventType, handler);
    }

    public void RemoveListener<T>(string eventType, Callback<T> handler)
    {
        EventCenter.RemoveListener<T>(eventType, handler);
    }

    public void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
    {
        EventCenter.RemoveListener<T, U>(eventType, handler);
    }

    public void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        EventCenter.RemoveListener<T, U, V>(eventType, handler);
    }

    /// <summary>
    /// What a broadcast does, including when nothing is listening, is decided by LocalEventCenter.
    /// </summary>
    public void Broadcast(string eventType)
    {
        EventCenter.Broadcast(eventType);
    }

    public void Broadcast<T>(string eventType, T arg1)
    {
        EventCenter.Broadcast<T>(eventType, arg1);
    }

    public void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        EventCenter.Broadcast<T, U>(eventType, arg1, arg2);
    }

    public void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        EventCenter.Broadcast<T, U, V>(eventType, arg1, arg2, arg3);
    }
}
