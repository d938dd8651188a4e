/*
 * Generic base for proxies that sets each one's name to its class name and gives cached static
 * access through AppFacade. It also wraps NetMgr, both for registering protobuf response handlers
 * and for sending requests, with an option to broadcast a waiting notification first.
 */
using System;
using SoltaTo;
using SoltaTo.Net;
using Object = UnityEngine.Object;
using PureMVC.Patterns.Proxy;
using ProtoBuf;

public class BaseProxy<SubProxy> : Proxy where SubProxy : Proxy
{
    public static readonly string NAME = typeof(SubProxy).Name;
    private static SubProxy _proxy = null;
    public BaseProxy() : base(BaseProxy<SubProxy>.NAME, null)
    {
    }

    /// <summary>
    /// Uses the same lookup as BaseMediator.Instance: the proxy is found once through AppFacade and
    /// cached per SubProxy type. A failed lookup logs an error and returns null without caching.
    /// </summary>
    public static SubProxy Instance
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = AppFacade.Instance.RetrieveProxy(BaseProxy<SubProxy>.NAME) as SubProxy;
                if (_proxy == null)
                {
                    Debuger.LogError(BaseProxy<SubProxy>.NAME + " Is Null");
                }
            }

            return _proxy;
        }
    }

    //----------------------------Net封装---------------Beg--------
    //Add response parse & callback mapping
    protected void AddMapping<Request,Response>(Action<Response> callback)
         where Request : IExtensible
        where Response : IExtensible
    {
        // Links a Request type to the Response type and the callback that NetMgr should invoke.
        // Request is used only as a type argument here.
        Singleton<NetMgr>.Instance.AddMapping<Request, Response>(callback);
    }

    protected void AddPushListen<Response>(Action<Response> callback) where Response : IExtensible
    {
        // Registers a callback for Response messages without tying it to any request type.
        Singleton<NetMgr>.Instance.AddPushListen(callback);
    }

    //单个菊花
    protected void SendSingleRequest<Request>(Request request, ConnectType socketType = ConnectType.Game) where Request : IExtensible
    {
        // Sends the request without the SHOW_WAITING notification that SendRequest broadcasts by
        // default.
        Singleton<NetMgr>.Instance.SendRequest(request, socketType);
    }

    //1.5个菊花
    protected void SendRequest<Request>(Request request, ConnectType socketType = ConnectType.Game, bool isWaiting= true) where Request : IExtensible
    {
        // When isWaiting is true, which is the default, SHOW_WAITING is broadcast before the send,
        // so its handler acts even if the send itself then fails. Nothing in this class broadcasts
        // a matching hide.
        if (isWaiting)
            AppFacade.Instance.SendNotification("SHOW_WAITING");

        Singleton<NetMgr>.Instance.SendRequest(request, socketType);
    }
    //----------------------------Net封装---------------End--------
}
