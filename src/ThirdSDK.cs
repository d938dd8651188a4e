/*
 * Declares the calls an analytics SDK must take: setup and teardown, the player's info, and one
 * call per game event, each passing that event's fields as a string-keyed dictionary, with
 * LogCustomeEvent also taking a free event name.
 */
using System.Collections.Generic;

/// <summary>
/// An analytics SDK that ThirdSDKMgr registers and forwards game events to.
/// </summary>
public interface ThirdSDK
{
    void InitSDK();
    void OnDestory();
    void SetPlayerInfo(Dictionary<string, object> kv);
    void OnCastleLevelUp(Dictionary<string, object> kv);
    void OnCoinsBalanceChanged(Dictionary<string, object> kv);
    void OnCollecting(Dictionary<string, object> kv);
    void OnAttacking(Dictionary<string, object> kv);
    void OnAssembling(Dictionary<string, object> kv);
    void OnShopping(Dictionary<string, object> kv);
    void OnChargeRequest(Dictionary<string, object> kv);
    void OnChargeSuccess(Dictionary<string, object> kv);
    void LogCustomeEvent(string eventName, Dictionary<string, object> kv);
}
