/*
 * Server list popup that builds one entry per server name by cloning a template item under the
 * grid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 服务器列表窗口
/// </summary>
public class ServerListWindow : UIPopup
{
    private const string ServerGrid = "ScrollView/Grid";
    private const string ServerItem = "ScrollView/Grid/Item";

    protected override void OnInit()
    {
        Trans.Init(new string[] { ServerGrid, ServerItem });
    }

    /// <summary>
    /// 初始化Item
    /// </summary>
    /// <param name="serverList"></param>
    public void InitItem(List<string> serverList)
    {
        for (int i = 0; i < serverList.Count; i++)
        {
            // The template node is cloned, not used directly; each clone is activated and given
            // its name only if it carries a ServerListItem, and the grid is repositioned once
            // after the loop.
            GameObject serverTmp = GameObject.Instantiate(Trans[ServerItem].gameObject);
            ComUtil.SetParent(serverTmp, Trans[ServerGrid].gameObject, true);

            ServerListItem item = serverTmp.GetComponent<ServerListItem>();
            if (item != null)
            {
                serverTmp.SetActive(true);
                item.Init(serverList[i]);
            }
        }
        Trans[ServerGrid].grid.Reposition();
    }
}
