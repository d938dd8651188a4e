/*
 * Sends analytics and tracking calls to every registered third-party SDK wrapper, in registration
 * order. RegisterSDKs must run before InitSdks and the event methods, which do nothing while the
 * list is empty. Each extra RegisterSDKs call appends the wrappers again, so every event would be
 * sent once per copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThirdSDKMgr : Singleton<ThirdSDKMgr> 
{


    /// <summary>
    /// Dictionary key names for player info; each constant equals its own name.
    /// </summary>
    public class PlayerInfor
    {
        public const string userID = "userID";
        public const string userName = "userName";
        public const string accountType = "accountType";
        public const string server = "server";
        public const string level = "level";
        public const string age = "age";
        public const string gender = "gender";
    }

    public class Purchase
    {
        public const string ItemName = "Item";
        public const string Count = "Count";
        public const string Price = "Price";
    }

    public class EventType
    {
        public const string Registration = "Registration";//玩家注册
        public const string NewbieGuide = "NewbieGuide";//新手引导进度。
        public const string CastleLevelUp = "CastleLevelUp";//主城升级
        public const string Shopping = "Shopping";//消费事件
        public const string CoinsBalanceChange = "CoinsBalanceChange";//发钻事件
    }

    public const string EventName = "EventName";

    /// <summary>
    /// Wrappers receive each call in the order they were added. If one wrapper throws, the loop
    /// stops and the wrappers after it miss that call.
    /// </summary>
    private List<ThirdSDK> _sdks = new List<ThirdSDK>();

    public void RegisterSDKs()
    {
        _sdks.Add(new AppEventMgr());

        _sdks.Add(new TalkingDataSDK());
    }

    public void InitSdks()
    {
        foreach (var v in _sdks)
            v.InitSDK();
    }

    public void DestoryAll()
    {
        foreach (var v in _sdks)
            v.OnDestory();
    }

    public void SetPlayerInfo(Dictionary<string, object> kv)
    {
        // Every wrapper receives the same dictionary instance, so a change one wrapper makes to it
        // is seen by the wrappers after it.
        foreach (var v in _sdks)
            v.SetPlayerInfo(kv);
    }
    public void OnCastleLevelUp(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnCastleLevelUp(kv);
    }
    public void OnCoinsBalanceChanged(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnCoinsBalanceChanged(kv);
    }
    public void OnCollecting(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnCollecting(kv);
    }
    public void OnAttacking(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnAttacking(kv);
    }
    public void OnAssembling(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnAssembling(kv);
    }
    public void OnShopping(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnShopping(kv);
    }
    public void OnChargeRequest(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnChargeRequest(kv);
    }
    public void OnChargeSuccess(Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.OnChargeSuccess(kv);
    }

    /// <summary>
    /// Passes the event name and the key-value data unchanged to each wrapper.
    /// </summary>
    public void LogCustomeEvent(string eventName,Dictionary<string, object> kv)
    {
        foreach (var v in _sdks)
            v.LogCustomeEvent(eventName,kv);
    }
}
