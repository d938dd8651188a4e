/*
 * Sends the three private-army requests and handles their responses. Each handler first updates
 * PvtSoldierMgr and only then sends a notification, so listeners always read the updated state.
 * The pick request is built from PvtSoldierMgr's current picks, so these must be set before it is
 * sent.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class PvtSoldierProxy : BaseProxy<PvtSoldierProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<PrivateSoldierInfoReq, PrivateSoldierInfoResp>(HandlePvtSoldierInfoResp);
        AddMapping<PrivateSoldierReq, PrivateSoldierResp>(HandlePvtSoldierResp);
        AddMapping<RevokePrivateSoldierReq, RevokePrivateSoldierResp>(HandleRevokePvtSoldierResp);
    }

    public void SendPvtSoldierInfoReq()
    {
        PrivateSoldierInfoReq req = new PrivateSoldierInfoReq();
        SendRequest(req, ConnectType.Game, true);
    }

    void HandlePvtSoldierInfoResp(PrivateSoldierInfoResp resp)
    {
        // The VO must be replaced before sorting, because Sort works on VO.SoldierLst.
        PvtSoldierMgr.Instance.UpdateVOByResp(resp);
        PvtSoldierMgr.Instance.Sort();
        AppFacade.Instance.SendNotification("private_soldier_info_resp");
    }

    public void SendPvtSoldierReq()
    {
        var lst = PvtSoldierMgr.Instance.GetSelLst();
        PrivateSoldierReq req = new PrivateSoldierReq();
        for (int i = 0; i < lst.Count; ++i)
        {
            // Only picks that are not 0 are sent, taken from PvtSoldierMgr.GetSelLst.
            req.items.Add(lst[i]);
        }
        SendRequest(req, ConnectType.Game, true);
    }

    void HandlePvtSoldierResp(PrivateSoldierResp resp)
    {
        // The soldier list is rebuilt from the picks as they stand when the response arrives, then
        // sorted.
        PvtSoldierMgr.Instance.OnPvtSoliderSuccess();
        PvtSoldierMgr.Instance.Sort();
        AppFacade.Instance.SendNotification("private_soldier_resp");
    }

    public void SendRevokePvtSoldierReq()
    {
        RevokePrivateSoldierReq req = new RevokePrivateSoldierReq();
        SendRequest(req, ConnectType.Game, true);
    }

    void HandleRevokePvtSoldierResp(RevokePrivateSoldierResp resp)
    {
        // No sort is needed after revoking, because the soldier list is emptied.
        PvtSoldierMgr.Instance.OnRevokePvtSuccess();
        AppFacade.Instance.SendNotification("revoke_private_soldier_resp");
    }

}
