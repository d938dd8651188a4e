/*
 * Shows the soldier detail popup and keeps its owned count current. A SHOW_SOLDIER_DETAIL
 * notification carrying a SoldierVO creates the popup on first use, subscribes to its PreClose
 * event and fills it. A PUSH_NOTIFICATION_SOLDIER notification re-reads the owned total from
 * TrainDataMgr for the remembered config ID. When the popup closes, the listener is removed and
 * View is cleared, so the next show request builds a new popup.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;


public class SoldierDetailMediator : BaseMediator<SoldierDetailMediator, SoldierDetailPopup> {
    /// <summary>
    /// Config ID of the soldier last shown; HandleSoldierPush uses it to count owned soldiers when
    /// a push arrives.
    /// </summary>
    private int _soldierID;

    public SoldierDetailMediator() : base(null) {

    }
    /// <summary>
    /// 添加事件
    /// </summary>
    private void AddEvent() {
        if (View) {
            View.AddListener(UIPopup.PreClose, OnPreClose);
        }
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    private void RemoveEvent() {
        if (View) {
            View.RemoveListener(UIPopup.PreClose, OnPreClose);
        }
    }

    /// <summary>
    /// 传入view关闭时回调
    /// </summary>
    private void OnPreClose() {
        RemoveEvent();
        // Clearing View makes HandleShowSoldierDetail push a fresh popup next time and turns
        // soldier pushes into no-ops until then.
        View = null;
    }

    public override IList<string> ListNotificationInterests() {
        List<string> k_Interests = new List<string>();
        k_Interests.Add(NotificationEnum.SHOW_SOLDIER_DETAIL);
        k_Interests.Add(NotificationEnum.PUSH_NOTIFICATION_SOLDIER);
        return k_Interests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification) {
        switch (notification.Name) {
            case NotificationEnum.SHOW_SOLDIER_DETAIL:
                notification.Receive<SoldierVO>(HandleShowSoldierDetail);
                break;
            case NotificationEnum.PUSH_NOTIFICATION_SOLDIER:
                notification.Receive(HandleSoldierPush);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 显示士兵详细信息
    /// </summary>
    /// <param name="soldierVO"></param>
    private void HandleShowSoldierDetail(SoldierVO soldierVO) {
        if (soldierVO == null) {
            return;
        }
        if (View == null) {
            View = Singleton<UIMgr>.Instance.PushUI<SoldierDetailPopup>("Prefabs/UI/Panel/Build/SoldierDetail Panel",
                UIMgr.Layer.UI);
            AddEvent();
        }
        if (View) {
            _soldierID = soldierVO.BaseData.ConfigID;
            View.InitView(soldierVO);
        }
    }

    private void HandleSoldierPush() {
        if (View) {
            int num = Singleton<TrainDataMgr>.Instance.GetSoldierTotalNum(_soldierID);
            View.UpdateOwn(num);
        }
    }
}
