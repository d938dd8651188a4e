/*
 * Drives the forge window: it opens the window and its dependency popup, passes list refreshes to
 * the view, and turns a forge request into an EquipMakeReq. The last forge push stored in
 * EquipDataMgr is the shared state. While a push is stored, a new forge is refused with a message,
 * and push notifications read it to show progress or a collectable result. View is set only when
 * the async load finishes, so the refresh and push handlers do nothing before then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ForgeEquipMediator : BaseMediator<ForgeEquipMediator, ForgeWindow>
{
    public ForgeEquipMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> l = new List<string>();
        l.Add("OPEN_FORGE_EQUIP_WINDOW");
        l.Add("UPDATE_FORGE_EQUIP_LIST");
        l.Add("OPEN_FORGE_EQUIP_DEPEND_WINDOW");
        l.Add("REQ_FORGE_EQUIP");
        l.Add("PUSH_FORGEING_ON_FORGEWINDOW");
        l.Add("EQUIPS_BAG_PUSH_UPDATED");
        l.Add("duanzao");
        return l;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "duanzao":
                HandleOpenDuanZao();
                break;

            case "OPEN_FORGE_EQUIP_WINDOW":
                notification.Receive<int>(HandleOpenForgeEquipWindow);
                break;
            case "UPDATE_FORGE_EQUIP_LIST":
                notification.Receive<EquipPartID>(HandleUpdateForgeEquipList);
                break;
            case "OPEN_FORGE_EQUIP_DEPEND_WINDOW":
                notification.Receive<int>(HandleOpenDependencyWindow);
                break;
            case "REQ_FORGE_EQUIP":
                notification.Receive<int>(HandleReqForgeEquip);
                break;
            case "PUSH_FORGEING_ON_FORGEWINDOW":
                notification.Receive(HandlePushForgeingEquip);
                break;
            case "EQUIPS_BAG_PUSH_UPDATED":
                notification.Receive(HandleUpdateForgeEquipListPush);
                break;
        }
    }

	/// <summary>
	/// Sends the active-equip request and the equip-list request, then opens the window without
	/// waiting for either reply. The list request goes out only if EquipProxy has not already
	/// queried the list.
	/// </summary>
	void HandleOpenDuanZao()
	{
        // 打开快速打造
        BaseProxy<EquipProxy>.Instance.SendActiveEquipsReq();
        BaseProxy<EquipProxy>.Instance.SendEquipListReq(201);
        HandleOpenForgeEquipWindow(201);
    }

    void HandleOpenForgeEquipWindow(int type)
    {
        // The int type is converted to an EquipPartID before loading, so the callback only passes
        // it to the view.
        EquipPartID partID = EquipDataMgr.Instance.GetEquipPartIdByType(type);
        UIMgr.Instance.PushUIAsync<ForgeWindow>("Prefabs/UI/Panel/Equipment/ForgeWindow Panel", (a) =>
        {
            View = a;
            View.SetForgeType(partID);
        }, UIMgr.Layer.UI);
    }

    void HandleUpdateForgeEquipList(EquipPartID equipType)
    {
        if (View)
        {
            View.UpdateForgeEquipList(equipType);
        }
    }

    void HandleUpdateForgeEquipListPush()
    {
        if (View)
        {
            View.UpdateCurrentForgeEquipList();

        }
    }

    void HandleOpenDependencyWindow(int id)
    {
        UIMgr.Instance.PushUIAsync<ForgeDependencyWindow>("Prefabs/UI/Panel/Equipment/ForgeDependencyWindow Panel", (a) =>
        {
            ForgeDependencyWindow wnd = a;
            wnd.InitCfgID(id);
        }, UIMgr.Layer.UI);
    }

    void HandleReqForgeEquip(int cfgID)
    {
        MakeEquipChangePush push = EquipDataMgr.Instance.GetSvrPush();
        // Any stored push blocks forging. States 1 and 2 each show their own message, any other
        // state shows a generic error, and no request is sent.
        if (push != null)
        {
            string info = string.Empty;
            if (push.state == 1)
            {
                info = UIUtil.XLAT("ExistForgingEquip");
            }
            else if (push.state == 2)
            {
                info = UIUtil.XLAT("ExistNotCollectedEquip");
            }
            else
            {
                info = UIUtil.XLAT("ErrorEquipState");
            }

            UIMgr.Instance.MsgBox(info , ConfirmBoxType.OK, string.Empty, string.Empty);
            return;
        }

        List<EquipInfo> dependList = new List<EquipInfo>();
        // For each dependency of the target config, the first owned equip with that config id is
        // added. A dependency with no owned equip is skipped, so the request can carry fewer
        // equips than the config lists.
        foreach (EquipDataMgr.ItemForgeDependency dependency in EquipDataMgr.Instance.ForgeDependency[cfgID])
        {
            List<EquipVO> equipVoList = EquipDataMgr.Instance.GetEquipsByCfgID(dependency.cfgId);
            if (equipVoList != null && equipVoList.Count > 0)
            {
                EquipInfo ei = EquipDataMgr.Instance.GetEquipInfo(equipVoList[0]);
                dependList.Add(ei);
            }
        }

        BaseProxy<EquipProxy>.Instance.SendEquipMakeReq(cfgID, dependList, false);
    }

    void HandlePushForgeingEquip()
    {
        // Pushes are drawn only while the window is open, and collectableEquip is set only in that
        // case too.
        if (View)
        {
            MakeEquipChangePush push = EquipDataMgr.Instance.GetSvrPush();
            if (push == null)
            {
                return;
            }

            if (push.state == 1)    //Equip forging
            {
                View.SetForging(push.equip.cfg_id, push.progress);
            }

            if (push.state == 2)    //Equip can be collected
            {
                View.SetCollectForge(push.equip.cfg_id);
                EquipDataMgr.Instance.collectableEquip = push.equip;
            }
        }
    }
}
