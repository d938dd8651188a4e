/*
 * Opens the common reward popup when ShowBagRewardItemWindow arrives with a list of ItemsField.
 * The prefab loads asynchronously, and the list is passed to BeginRender once the window exists.
 * The mediator listens only for the window's PreClose, which unsubscribes it and clears View so
 * that a later notification starts fresh.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// 通用奖励界面
/// </summary>
public class BagRewardItemMediator : BaseMediator<BagRewardItemMediator, BagCommomRewardWnd>
{

    public BagRewardItemMediator() : base(null)
    {

    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("ShowBagRewardItemWindow");

        return list;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowBagRewardItemWindow":
                notification.Receive<List<ItemsField>>(HandleShowBagRewardItemWindow);
                break;
            default:
                break;
        }
    }

    private void HandleShowBagRewardItemWindow(List<ItemsField> list)
    {
        // A null list opens nothing. An empty list still opens the popup, but HandleProp then
        // spawns no items, so the popup stays open until UIBlurHQ is clicked.
        if(list == null)
        {
            return;
        }
        Singleton<UIMgr>.Instance.PushUIAsync<BagCommomRewardWnd>("Prefabs/UI/Panel/Bag/BagCommomReward Popup", (a) =>
        {
            if (a != null)
            {
                View = a;
                // AddEvent comes after View is assigned because it does nothing while View is
                // null.
                AddEvent();
                a.BeginRender(list);
            }
        }, UIMgr.Layer.UI);
    }
}
