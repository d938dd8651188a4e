using System.Net;
using System.Net.Sockets;

namespace SoltaTo.Net
{
    public static class NetUtil
    {
        /// <summary>
        /// The first IPv4 address that the host name resolves to, or null when it does not resolve.
        /// </summary>
        public static string GetHostIP(string host)
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(host))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        return address.ToString();
                }
            }
            catch (SocketException)
            {
            }
            return null;
        }
    }
}
