/*
 * Sends game analytics to the Facebook SDK through its FB facade, as the ThirdSDK implementation.
 * InitSDK should run first: it activates the app, initializing the SDK first if needed.
 * SetPlayerInfo, LogCustomeEvent and the On... handlers with bodies pass a caller-built dictionary
 * under a fixed event name. The Log... helpers instead build the SDK's predefined fb_ parameter
 * dictionaries from typed arguments.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class AppEventMgr : ThirdSDK
{
    public AppEventMgr()
    {
    }

    /// <summary>
    /// Delegates to ActivateApp, which copes with both an initialized and an uninitialized SDK.
    /// </summary>
    public void InitSDK()
    {
        this.ActivateApp();
        Debuger.Log("FB_AppEventMgr.ActivateApp");
    }

    public void OnDestory()
    {
        FB.LogOut();
        Debuger.Log("FB_AppEventMgr.OnDestory");
    }

    public void SetPlayerInfo(Dictionary<string, object> kv)
    {
        // kv is sent as the event parameters, and the empty float? means no value to sum is
        // attached; the handlers below follow the same pattern.
        string eventName = "SetPlayerInfo";
        Dictionary<string, object> eventParam = kv;
        FB.LogAppEvent(eventName, new float?(), eventParam);
        Debuger.Log("FB_AppEventMgr.SetPlayerInfo");

    }

    public void OnCastleLevelUp(Dictionary<string, object> kv)
    {
        // The name is the plain string, not the formatted AppEventDefine.CastleLevelUp, so any
        // level number must travel inside kv.
        string eventName = "CastleLevelUp";
        FB.LogAppEvent(eventName, new float?(), kv);
        Debuger.Log("FB_AppEventMgr.LogAppEvent");
    }

    public void OnCoinsBalanceChanged(Dictionary<string, object> kv)
    {
        string eventName = "CoinsBalanceChange";
        FB.LogAppEvent(eventName, new float?(), kv);

        Debuger.Log("FB_AppEventMgr.OnCoinsBalanceChanged");
    }

    public void OnCollecting(Dictionary<string, object> kv)
    {
        
    }
    public void OnAttacking(Dictionary<string, object> kv)
    {

    }
    public void OnAssembling(Dictionary<string, object> kv)
    {

    }
    public void OnShopping(Dictionary<string, object> kv)
    {
        string eventName = "Shopping";
        FB.LogAppEvent(eventName, new float?(), kv);

        Debuger.Log("FB_AppEventMgr.OnShopping");
    }

    /// <summary>
    /// Unlike the fixed-name handlers, the event name comes straight from the caller.
    /// </summary>
    public void LogCustomeEvent(string eventName, Dictionary<string, object> kv)
    {
        FB.LogAppEvent(eventName, new float?(), kv);

        Debuger.Log("FB_AppEventMgr.LogCustomeEvent");
    }

    public void OnChargeRequest(Dictionary<string, object> kv)
    {
        // Reports a purchase with amount 0 in USD; only kv carries details of the request.
        FB.LogPurchase(0, "USD", kv);
    }

    public void OnChargeSuccess(Dictionary<string, object> kv)
    {
    }

    /// <summary>
    /// If the SDK is not initialized yet, activation is deferred into the callback FB.Init invokes
    /// when initialization finishes; the null second argument supplies no hide-unity delegate.
    /// </summary>
    public void ActivateApp()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //  Wait for FB datacenter init message 
            InitDelegate fbInitDelegate = () => { FB.ActivateApp(); };
            FB.Init(fbInitDelegate, null);
        }
    }

    public void LogCompletedRegistrationEvent(string registrationMethod)
    {
        var eventParams = new Dictionary<string, object>();
        // The event name and keys use the SDK's predefined fb_ naming.
        eventParams["fb_registration_method"] = registrationMethod;
        FB.LogAppEvent("fb_mobile_complete_registration", eventParameters: eventParams);
    }

    public void LogSpentCreditsEvent(string contentId, string contentType, double totalValue)
    {
        var eventParams = new Dictionary<string, object>();
        eventParams["fb_content_id"] = contentId;
        eventParams["fb_content_type"] = contentType;
        // totalValue becomes the value to sum after a cast to float, so a double keeps only about
        // seven significant digits.
        FB.LogAppEvent("fb_mobile_spent_credits", (float)totalValue, eventParams);
    }

    public void LogAchievedLevelEvent(string level)
    {
        var eventParams = new Dictionary<string, object>();
        eventParams["fb_level"] = level;
        FB.LogAppEvent("fb_mobile_level_achieved", eventParameters: eventParams);
    }

    public void LogUnlockedAchievementEvent(string description)
    {
        var eventParams = new Dictionary<string, object>();
        eventParams["fb_description"] = description;
        FB.LogAppEvent("fb_mobile_achievement_unlocked", eventParameters: eventParams);
    }

    public void LogCompletedTutorialEvent(string contentId, bool success)
    {
        var eventParams = new Dictionary<string, object>();
        eventParams["fb_content_id"] = contentId;
        // Booleans are sent as integers, e.g. success = true gives fb_success = 1.
        eventParams["fb_success"] = (success ? 1 : 0);
        FB.LogAppEvent("fb_mobile_tutorial_completion", eventParameters: eventParams);
    }

    public void LogInitiatedCheckoutEvent(
        string contentId, string contentType, int numItems, bool paymentInfoAvailable, string currency, double totalPrice)
    {
        var eventParams = new Dictionary<string, object>();
        eventParams["fb_content_id"] = contentId;
        eventParams["fb_content_type"] = contentType;
        eventParams["fb_num_items"] = numItems;
        eventParams["fb_payment_info_available"] = (paymentInfoAvailable ? 1 : 0);
        eventParams["fb_currency"] = currency;
        // totalPrice becomes the event's value to sum, while currency rides in the parameters.
        FB.LogAppEvent("fb_mobile_initiated_checkout", (float)totalPrice, eventParams);
    }

    public void LogPurchasedEvent(int numItems, string contentType, string contentId, string currency, double price)
    {
        var eventParams = new Dictionary<string, object>();
        eventParams["fb_num_items"] = numItems;
        eventParams["fb_content_type"] = contentType;
        eventParams["fb_content_id"] = contentId;
        eventParams["fb_currency"] = currency;
        // LogPurchase makes price (cast to float) the purchase amount; currency is passed both as
        // the purchase currency and as a parameter.
        FB.LogPurchase((float)price, currency, eventParams);
    }
}
