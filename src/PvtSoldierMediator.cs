/*
 * Mediates the main soldier window. The show or "jinru" notification requests soldier info only
 * for a WonderLand city entity. Each soldier info, soldier or revoke response pushes the window if
 * none is held, or refreshes it otherwise. The window's buttons forward to the selection window
 * notification and to the revoke request.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class PvtSoldierMediator : BaseMediator<PvtSoldierMediator, PvtSoldierWnd>
{
    public PvtSoldierMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>()
        {
            "show_private_main_wnd",
            "private_soldier_info_resp",
            "private_soldier_resp",
            "revoke_private_soldier_resp",
            "jinru"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // Both notification names share one handler, which expects a CityEntityVO body.
            case "jinru":
            case "show_private_main_wnd":
                notification.Receive<CityEntityVO>(HandleShowPrivateMainWnd);
                break;
            case "private_soldier_info_resp":
            case "private_soldier_resp":
            case "revoke_private_soldier_resp":
                notification.Receive(RefreshView);
                break;
            default:
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
            View.AddListener("msg_private", OnPrivateBtnClick);
            View.AddListener("msg_revoke", OnRevokeBtnClick);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
            View.RemoveListener("msg_private", OnPrivateBtnClick);
            View.RemoveListener("msg_revoke", OnRevokeBtnClick);
        }
    }

    void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }

    void HandleShowPrivateMainWnd(CityEntityVO vo)
    {
        // A null body or any other building type ends here without a request.
        if (vo == null || vo.Type != BuildType.WonderLand)
        {
            return;
        }
        BaseProxy<PvtSoldierProxy>.Instance.SendPvtSoldierInfoReq();
    }

    void RefreshView()
    {
        if (null == View)
        {
            // View is set, listeners are attached and the window is refreshed only inside the load
            // callback.
            Singleton<UIMgr>.Instance.PushUIAsync<PvtSoldierWnd>("Prefabs/UI/Panel/PvtSoldier/PvtSoldier Panel", (PvtSoldierWnd p) =>
            {
                View = p;
                AddEvent();
                View.RefreshView();
            }, UIMgr.Layer.UI);
        }
        else
        {
            View.RefreshView();
        }
    }

    void OnPrivateBtnClick()
    {
        // Opening the selection goes through the facade, so PvtSelMediator handles it.
        AppFacade.Instance.SendNotification("show_private_select_win");
    }

    void OnRevokeBtnClick()
    {
        BaseProxy<PvtSoldierProxy>.Instance.SendRevokePvtSoldierReq();
    }
}
