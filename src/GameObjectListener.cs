/*
 * Relays a GameObject's FixedUpdate and Update calls to subscribed callbacks; Get reuses the
 * listener already on the object or adds one. RemoveListener drops handlers by the object they
 * belong to, and OnDestroy clears the FixedUpdate subscribers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public  class GameObjectListener : MonoBehaviour
{
    public static GameObjectListener Get(GameObject go)
    {
        GameObjectListener listener = go.GetComponent<GameObjectListener>();
        if (listener == null)
        {
            listener = go.AddComponent<GameObjectListener>();
        }
        return listener;
    }

    public event EventCallBack onFixedUpdate;
    public event EventCallBack onUpdate;
    public  void Claer()
    {
        onFixedUpdate = null;
    }

    void FixedUpdate()
    {
        if (onFixedUpdate != null)
        {
            onFixedUpdate();
        }
    }
    void Update()
    {
        if (onUpdate != null)
        {
            onUpdate();
        }
    }
    public void RemoveListener(object obj)
    {
        onFixedUpdate = (EventCallBack)RemoveDelegate(onFixedUpdate, obj);
        onUpdate = (EventCallBack)RemoveDelegate(onUpdate, obj);
    }

    /// <summary>
    /// Removes only the first handler whose Target is obj, so an object that subscribed twice keeps
    /// one subscription.
    /// </summary>
    Delegate RemoveDelegate(Delegate source, object obj)
    {
        if (source != null)
        {
            Delegate[] ls = source.GetInvocationList();
            foreach (Delegate d in ls)
            {
                if (d.Target == obj)
                {
                    return Delegate.Remove(source, d);
                }
            }
        }
        return source;
    }
    void OnDestroy()
    {
        Claer();
    }
}
