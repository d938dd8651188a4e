/*
 * Drives the soldier dismiss popup. A SHOW_SOLDIER_DISMISS notification with a soldier config ID
 * opens the popup if none is open and fills it with that soldier's current count, and
 * PUSH_NOTIFICATION_SOLDIER refreshes the count while the popup is open. On confirm, a positive
 * count for the remembered soldier ID goes to TrainProxy as a fire request, and the popup is
 * popped. Listeners are attached when the view is created and detached on the popup's PreClose,
 * which also clears View so the next show builds a fresh popup.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using PB = SoltaTo.PB.Proto;

public class SoldierDismissMediator : BaseMediator<SoldierDismissMediator, SoldierDismissPopup>
{
    /// <summary>
    /// Config ID of the soldier being dismissed, set on each show notification; while it is zero,
    /// confirm sends no request.
    /// </summary>
    private int _soldierID;

    public SoldierDismissMediator() : base(null)
    {
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(SoldierDismissPopup.PreClose, OnPreClose);
            View.AddListener<int>(SoldierDismissPopup.ConfirmBtnClick, OnConfirmBtnClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(SoldierDismissPopup.PreClose, OnPreClose);
            View.RemoveListener<int>(SoldierDismissPopup.ConfirmBtnClick, OnConfirmBtnClick);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private void OnConfirmBtnClick(int num)
    {
        if (View)
        {
            // A zero count or no chosen soldier skips the request, but the popup is still popped
            // below.
            if (num > 0 && _soldierID != 0)
            {
                var soldierInfo = new SoldierInfo();
                soldierInfo.cfg_id = _soldierID;
                soldierInfo.num = num;
                soldierInfo.soldier_state = SoldierInfo.Soldier_State.FLAG;
                BaseProxy<TrainProxy>.Instance.SendFireSoldierReq(soldierInfo);
            }

            Singleton<UIMgr>.Instance.PopUI(View);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> noti = new List<string>();
        noti.Add("SHOW_SOLDIER_DISMISS");
        noti.Add("PUSH_NOTIFICATION_SOLDIER");
        return noti;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "SHOW_SOLDIER_DISMISS":
                notification.Receive<int>(HandleShowSoldierDetail);
                break;
            case "PUSH_NOTIFICATION_SOLDIER":
                notification.Receive(HandleSoldierPush);
                break;
            default:
                break;
        }
    }

    private void HandleShowSoldierDetail(int soldierID)
    {
        if (View == null)
        {
            // A popup is pushed only when none is open; a repeat show notification reuses the open
            // view and just refreshes the ID and count.
            View = Singleton<UIMgr>.Instance.PushUI<SoldierDismissPopup>(
                "Prefabs/UI/Panel/Build/SoldierDismiss Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
        {
            _soldierID = soldierID;

            int num = Singleton<TrainDataMgr>.Instance.GetSoldierTotalNum(soldierID, true);
            View.InitView(num);
        }
    }

    private void HandleSoldierPush()
    {
        if (View)
        {
            int num = Singleton<TrainDataMgr>.Instance.GetSoldierTotalNum(_soldierID, true);
            View.UpdateSlider(num);
        }
    }
}
