/*
 * Mediator for the gift detail popup. When "update_union_gift_detail_win" arrives with a non-null
 * CheckGiftVO, it pushes the popup if none is open, hooks PreClose, and fills the window from the
 * VO. "show_union_gift_detail_win" is received with an empty handler. On PreClose it unhooks and
 * drops View, so the next update pushes a fresh popup.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

class UnionGiftDetailMediator : BaseMediator<UnionGiftDetailMediator, UnionGiftDetailWindow>
{
    public UnionGiftDetailMediator() : base(null)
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

    void OnPreClose()
    {
        RemoveEvent();
        // With View null, the next update notification pushes a new window instead of using a
        // closed one.
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add("update_union_gift_detail_win");
        lst.Add("show_union_gift_detail_win");
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "update_union_gift_detail_win":
                notification.Receive<CheckGiftVO>(HandleUpdateUnionGiftDetailWin);
                break;
            case "show_union_gift_detail_win":
                notification.Receive(HandleShowUnionGiftDetailWin);
                break;
            default:
                break;
        }
    }

    void HandleShowUnionGiftDetailWin()
    {
       
    }


    void HandleUpdateUnionGiftDetailWin(CheckGiftVO vo)
    {
        if (vo == null) return;

        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionGiftDetailWindow>("Prefabs/UI/Panel/Union/UnionGift/UnionGiftDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.InitWindow(vo);
        }
    }
}
