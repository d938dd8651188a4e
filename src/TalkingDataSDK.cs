/*
 * Sends game analytics to the TalkingData game SDK. InitSDK calls TalkingDataGA.OnStart and
 * OnDestory calls OnEnd. SetPlayerInfo registers the player account. Each event hook sends a named
 * custom event with its dictionary, records a purchase, or only writes a debug log.
 */
using System.Collections.Generic;
public class TalkingDataSDK : ThirdSDK
{
    /// <summary>
    /// Set only by SetPlayerInfo, and stays null until a call passes a non-empty userID.
    /// </summary>
    TDGAAccount account;
    public TalkingDataSDK()
    {
    }

    public void InitSDK()
    {
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "play.google.com");

        Debuger.Log("TalkingDataGA.OnStart");

    }
    public void OnDestory()
    {
        TalkingDataGA.OnEnd();
        Debuger.Log("TalkingDataGA.OnEnd");
    }
    public void SetPlayerInfo(Dictionary<string, object> kv)
    {
        string userID = "userID";
        // userID is required: a missing key, a null value or empty text logs an error and returns,
        // so none of the optional fields below are applied without it.
        if (!kv.ContainsKey(userID) || kv[userID] == null || string.IsNullOrEmpty(kv[userID].ToString()))
        {
            Debuger.LogError("TalkingDataSDK SetPlayerInfo, kv must have "+userID);
            return;
        }
        account=TDGAAccount.SetAccount(kv[userID].ToString());
        if (kv.ContainsKey("userName")&& kv["userName"] != null)
        {
            account.SetAccountName(kv["userName"].ToString());
        }
        if (kv.ContainsKey("accountType") && kv["accountType"] != null)
        {
            // The value is cast, not parsed, so it must be boxed as AccountType or its underlying
            // integer type.
            account.SetAccountType((AccountType)(kv["accountType"]));
        }
        if (kv.ContainsKey("server") && kv["server"] != null)
        {
            account.SetGameServer(kv["server"].ToString());
        }
        if (kv.ContainsKey("level") && kv["level"] != null)
        {
            int parse = -1;
            // Level is set only when its text parses as an int: "12" sets level 12, while "12a" is
            // ignored.
            if (int.TryParse(kv["level"].ToString(), out parse))
            {
                account.SetLevel(parse);
            }
        }
        Debuger.Log("TalkingDataGA.SetPlayerInfo");
    }
    public void OnAssembling(Dictionary<string, object> kv)
    {
        Debuger.Log("TalkingDataGA.OnAssembling");
    }
    public void OnAttacking(Dictionary<string, object> kv)
    {
        Debuger.Log("TalkingDataGA.OnAttacking");
    }
    public void OnCastleLevelUp(Dictionary<string, object> kv)
    {
        LogCustomeEvent("CastleLevelUp", kv);
        Debuger.Log("TalkingDataGA.OnCastleLevelUp");
    }
    public void OnCoinsBalanceChanged(Dictionary<string, object> kv)
    {
        LogCustomeEvent("CoinsBalanceChange", kv);
        Debuger.Log("TalkingDataGA.OnCoinsBalanceChanged");
    }
    public void OnCollecting(Dictionary<string, object> kv)
    {
        Debuger.Log("TalkingDataGA.OnCollecting");
    }
    public void OnShopping(Dictionary<string, object> kv)
    {
        if (kv == null || !kv.ContainsKey("Item") || !kv.ContainsKey("Count") || !kv.ContainsKey("Price"))
        {
            Debuger.Log("TalkingDataGA.OnShopping missing required data!");
            return;
        }
        string item = kv["Item"].ToString();
        int count = 0;
        // TryParse leaves 0 on failure, so a Count of "3" with a Price of "abc" records a purchase
        // of 3 at price 0.
        int.TryParse(kv["Count"].ToString(), out count);
        int price = 0;
        int.TryParse(kv["Price"].ToString(), out price);
        TDGAItem.OnPurchase(item, count, price);
        Debuger.Log("TalkingDataGA.OnShopping");
    }
    public void LogCustomeEvent(string eventName, Dictionary<string, object> kv)
    {
        TalkingDataGA.OnEvent(eventName, kv);
    }

    public void OnChargeRequest(Dictionary<string, object> kv)
    {

        TDGAVirtualCurrency.OnChargeRequest("Order_xx", "itemName", 1, "USD", 1, "AliPay");
    }
    public void OnChargeSuccess(Dictionary<string, object> kv)
    {

    }
}
