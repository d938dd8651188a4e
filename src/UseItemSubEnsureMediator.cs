/*
 * Shows a confirmation popup for an item when use_item_sub_ensure arrives with an item id and a
 * callback, and hands the callback to the popup as its confirm action. LionSkillUpgradeMediator
 * uses it to confirm a skill reset.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;


public class UseItemSubEnsureMediator : BaseMediator<UseItemSubEnsureMediator, UseItemSubEnsurePopup>
{
    public UseItemSubEnsureMediator() : base()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("use_item_sub_ensure");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "use_item_sub_ensure":
                notification.Receive<int, System.Action>((a,b) => { OpenWindow(a,b); });
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// While a popup is open, a new request is ignored and its callback is never attached.
    /// </summary>
    private void OpenWindow(int itemId,System.Action callback)
    {
        if (View)
        {
            return;
        }
        Singleton<UIMgr>.Instance.PushUIAsync<UseItemSubEnsurePopup>("Prefabs/UI/Panel/Lion/UseItemSubEnsurePopup", (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                a.InitView(itemId);
                a.OnConfirmOverride += callback;
            }
        }, UIMgr.Layer.UI);
    }

    /// <summary>
    /// Ignored when no popup is open.
    /// </summary>
    internal void ResetDesc(string v)
    {
        if (View == null)
        {
            return;
        }
        View.ResetDesc(v);
    }
}
