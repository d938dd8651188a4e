/*
 * Mediator that opens the mass detail window from two entry points. ShowMassDetailWnd carries a
 * ready MassInfoVO and opens the window directly. ShowMassDetailFromMap carries only a mass id:
 * that id and a flag are stored in MassDataMgr and the fight list is requested. When
 * MsgFightLstResp arrives with the flag set, the matching report becomes a MassInfoVO and is
 * re-sent as ShowMassDetailWnd, joining the first path. When the window is about to close, its
 * timer is stopped, and if it was opened from the map a disable-sub request is sent and the flag
 * is cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;

public class MassDetailMediator : BaseMediator<MassDetailMediator, MassDetailWnd>
{

	public override IList<string> ListNotificationInterests()
	{
		List<string> notifications = new List<string>();
		notifications.Add("ShowMassDetailWnd");
        notifications.Add("ShowMassDetailFromMap");
        notifications.Add("MsgFightLstResp");
		return notifications;
	}

	public override void HandleNotification(INotification Notification)
	{
		switch ( Notification.Name)
		{
            case "ShowMassDetailWnd":
                Notification.Receive<MassInfoVO>(HandleShowMassDetailWnd);
                break;
            case "ShowMassDetailFromMap":
                Notification.Receive<int>(HandleShowMassDetailFromMap);
                break;
            case "MsgFightLstResp":
                Notification.Receive(HandleMsgFightLstResp);
                break;
        }
	}

    void HandleMsgFightLstResp()
    {
        MassDataMgr Inst = Singleton<MassDataMgr>.Instance;

        // Fight list responses that did not come from a map request are ignored here.
        if (Inst.IsShowMassDetailFromMap)
        {
            FightingReport info = Inst.GetFightReportByMassID(Inst.MassIDFromMap);

            if (info == null)
            {
                Debuger.LogError("MassDetailMediator HandleMsgFightLstResp() No Find Data! {0}", Inst.MassIDFromMap);
                return;
            }

            MassInfoVO vo = Inst.CreateMassInfoVO(info);
            AppFacade.Instance.SendNotification("ShowMassDetailWnd", vo);
        }
    }


    void HandleShowMassDetailFromMap(int MassID)
    {
        MassDataMgr Inst = Singleton<MassDataMgr>.Instance;
        Inst.IsShowMassDetailFromMap = true;
        Inst.MassIDFromMap = MassID;

        // The window opens only after the server answers with MsgFightLstResp.
        BaseProxy<MassProxy>.Instance.SendFightLstReq();
    }


    void HandleShowMassDetailWnd(MassInfoVO vo)
    {
        Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;
        // The prefab loads asynchronously. The callback binds View, hooks PreClose, and only then
        // fills the window with the VO.
        Singleton<UIMgr>.Instance.PushUIAsync<MassDetailWnd>("Prefabs/UI/Panel/WorldMap/Mass/MassDetail Panel", mWnd =>
        {
            View = mWnd;
            RegViewEvent();
            View.RefreshView(vo);
        }, UIMgr.Layer.UI);
    }

    void RegViewEvent()
    {
        if (View == null)
        {
            Debuger.LogError("MassDetailWnd is null!!");
            return;
        }

        View.AddListener("PreClose", OnPreClose);
    }

    void OnPreClose()
    {
        // Unity's bool conversion also treats a destroyed window as absent.
        if (View)
            View.EndTimer();

        if (Singleton<MassDataMgr>.Instance.IsShowMassDetailFromMap)
        {
            // Sent only when the window was opened from the map, so a directly opened window does
            // not send it.
            BaseProxy<MassProxy>.Instance.SendDisableSubReq();
            Singleton<MassDataMgr>.Instance.IsShowMassDetailFromMap = false;
        }
    }
}
