// Stand-in for the TalkingData game analytics SDK: calls are accepted and nothing is recorded or sent.
using System.Collections.Generic;

public enum AccountType { ANONYMOUS = 0, REGISTERED = 1 }

public static class TalkingDataGA
{
    /// <summary>
    /// The appId and channelId go unused here, while the SDK starts its session under them.
    /// </summary>
    public static void OnStart(string appId, string channelId) { }

    public static void OnEnd() { }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters) { }
}

public class TDGAAccount
{
    TDGAAccount() { }

    public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount(); }

    public void SetAccountName(string accountName) { }

    public void SetAccountType(AccountType type) { }

    public void SetLevel(int level) { }

    public void SetGameServer(string gameServer) { }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType) { }
}
