/*
 * Holds the named server addresses used for the login connection and tracks which one is current.
 * The constructor fills the table with a resolved external entry and an internal entry, adds
 * several local ones in the Windows editor only, and then selects the external entry. A lookup by
 * an unknown name falls back to the first key, so a result is returned whenever the table has any
 * entry.
 */
using System.Collections.Generic;
using SoltaTo.Net;
using SoltaTo.Util;


/// <summary>
/// 服务器信息
/// </summary>
public class ServerInfo
{
    public string strIP;

    public int nPort;

    public ServerInfo(string ip, int port)
    {
        strIP = ip;
        nPort = port;
    }
}

/// <summary>
/// 服务器信息管理
/// </summary>
public class ServerInfoMgr : Singleton<ServerInfoMgr>
{
    private const string HostPath = "con1.gameserver.example";

    private Dictionary<string, ServerInfo> serverDict = new Dictionary<string, ServerInfo>();

    public string CurrentServerName { get; set; }

    public ServerInfoMgr()
    {
        // If resolving the host name gives null or empty, a fixed fallback address is used, so the
        // external entry is always added.
        string ip = NetUtil.GetHostIP(HostPath);
        if (string.IsNullOrEmpty(ip))
        {
            ip = "203.0.113.10";
        }
        AddServerInfo(UIUtil.XLAT("Extranet Server"), new ServerInfo(ip, 20014));
        AddServerInfo(UIUtil.XLAT("Intranet Server"), new ServerInfo("192.168.1.252", 20014));

        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
            AddServerInfo("本地测试服", new ServerInfo("127.0.0.1", 20014));
            AddServerInfo("开发一测试服", new ServerInfo("192.168.1.103", 20014));
            AddServerInfo("开发二测试服", new ServerInfo("192.168.1.115", 20014));
            AddServerInfo("开发三测试服", new ServerInfo("192.168.1.186", 20014));
            AddServerInfo("开发四测试服", new ServerInfo("192.168.1.109", 20014));
            AddServerInfo("开发五测试服", new ServerInfo("192.168.1.133", 20014));
        }

        CurrentServerName = UIUtil.XLAT("Extranet Server");
    }

    /// <summary>
    /// A name that already exists is ignored, so the first address registered under a name is kept.
    /// </summary>
    private void AddServerInfo(string name, ServerInfo serverInfo)
    {
        if (!serverDict.ContainsKey(name))
        {
            serverDict.Add(name, serverInfo);
        }
    }

    public List<string> GetServerKeyList()
    {
        return serverDict.ToKeyList();
    }

    /// <summary>
    /// 获取当前服务器信息 -> ServerInfo
    /// </summary>
    /// <returns></returns>
    public ServerInfo GetCurrentServerInfo()
    {
        return GetServerInfo(CurrentServerName);
    }

    /// <summary>
    /// 获取服务器信息 -> ServerInfo
    /// </summary>
    public ServerInfo GetServerInfo(string name)
    {
        ServerInfo info;
        // For example, with CurrentServerName set to a name not in the table, the entry for the
        // first key of GetServerKeyList is returned; only an empty table yields null.
        if (!serverDict.TryGetValue(name, out info))
        {
            List<string> keyList = GetServerKeyList();
            if (keyList.Count > 0)
            {
                return serverDict[keyList[0]];
            }
            return null;
        }
        return info;
    }
}
