// Stand-in for the Facebook SDK for Unity (Facebook.Unity): app events are accepted and not sent.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        static bool initialized;

        public static bool IsInitialized { get { return initialized; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            initialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { }

        public static void LogOut() { }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> eventParameters = null) { }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null) { }
    }
}
