// Working replacement for PureMVC: the proxy base of the project's server calls and data.
namespace PureMVC.Patterns.Proxy
{
    public class Proxy
    {
        public Proxy(string proxyName, object data = null)
        {
            ProxyName = proxyName;
            Data = data;
        }

        public string ProxyName { get; protected set; }

        public object Data { get; set; }

        public virtual void OnRegister()
        {
        }
    }
}
