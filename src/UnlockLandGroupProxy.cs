/*
 * Holds the group chosen for unlocking and exchanges the unlock request and reply with the game
 * server. The mediator fills the three cur fields before the window opens. SendUnlockLandGroupReq
 * sends curLandGroupID, and the mapped reply passes the returned group ID to ServerDataMgr before
 * broadcasting open_new_land_group.
 */
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnlockLandGroupProxy : BaseProxy<UnlockLandGroupProxy>
{
    #region Member ----- 数据成员

    /// <summary>
    /// 当前解锁的地表id
    /// </summary>
    public int curLandGroupID { get; set; }
    /// <summary>
    /// 当前解锁的地表数据
    /// </summary>
    public BuildPositionGroupPB curLandGroupData { get; set; }
    /// <summary>
    /// 解锁时的城堡等级
    /// </summary>
    public int curChengBaoLv { get; set; }

    #endregion

    #region Interface ----- 公开接口

    public override void OnRegister()
    {
        base.OnRegister();
        // The reply mapping exists only after OnRegister has run.
        AddMapping<OpenPosGroupReq, OpenPosGroupResp>(HandleUnlockLandGroupResp);
    }

    /// <summary>
    /// 发送解锁区域的请求
    /// </summary>
    public void SendUnlockLandGroupReq()
    {
        OpenPosGroupReq req = new OpenPosGroupReq();
        req.group_id = curLandGroupID;

        SendRequest<OpenPosGroupReq>(req, ConnectType.Game, true);
    }

    /// <summary>
    /// 处理解锁区域回应
    /// </summary>
    /// <param name="resp"></param>
    private void HandleUnlockLandGroupResp(OpenPosGroupResp resp)
    {
        // Server data is updated before the notification, so handlers that read the group lists
        // already see the new group.
        Singleton<ServerDataMgr>.Instance.EnableLandGroup(resp.new_group_id);
        AppFacade.Instance.SendNotification<int>("open_new_land_group", resp.new_group_id);
    }
    #endregion
}
