/*
 * Shows a gold-activity box's rewards and claims the box. The show notification records the box
 * id, pushes the window once and updates it with the title, fields and draw state. The window's
 * draw_award event sends a draw request for that id. When BOX_AWARD_RESP arrives, the rewards
 * configured for the same box id go to the bag reward window, and this window is popped.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class BoxAwardShowMediator : BaseMediator<BoxAwardShowMediator, BoxAwardShowWindow>
{

    /// <summary>
    /// Holds the last box shown. Both the draw request and the reward lookup use it, and it stays 0
    /// until OpenWin sets it.
    /// </summary>
    private int boxId = 0;

    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add(ActivityNotifyPublic.SHOW_BOX_AWARD_WIN);
        list.Add(ActivityNotifyPublic.BOX_AWARD_RESP);
        return list;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case ActivityNotifyPublic.SHOW_BOX_AWARD_WIN:
                Notification.Receive<GoldActivityBoxInfo>(OpenWin);

                break;

            case ActivityNotifyPublic.BOX_AWARD_RESP:
                Notification.Receive(MsgOnLineAward);
                break;
        }
    }

    private void OpenWin(GoldActivityBoxInfo boxInfo)
    {
        boxId = boxInfo.boxId;
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<BoxAwardShowWindow>("Prefabs/UI/Panel/ActivityCenter/BoxAwardShow Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        // Runs on every show. A second box shown while the window is open replaces both the
        // content and the stored box id.
        View.UpdateView(boxInfo.title, boxInfo.fields, boxInfo.drawState);
    }

    #region event

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("BoxAwardShowWindow is null!!");
            return;
        }

        View.AddListener("PreClose", OnPreClose);

        View.AddListener("draw_award", OnDrawAward);
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    //领取宝箱
    private void OnDrawAward()
    {
        BaseProxy<ActivityCneterProxy>.Instance.SendGoldActivityBoxDrawReq(boxId);
    }

    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("BoxAwardShowWindow is null!!");
            return;
        }

        View.RemoveListener("PreClose", OnPreClose);

        View.RemoveListener("draw_award", OnDrawAward);
    }
    #endregion

    private void MsgOnLineAward()
    {
        // Rewards come from the reward table, not from the response. Each ItemField is converted
        // one to one into an ItemsField.
        List<ItemField> goods = TableDataMgr.GetTable<GoldActivityRewardTable>().GetDataById(boxId).Reward.Items;
        List<ItemsField> list = new List<ItemsField>();

        for (int i = 0; i < goods.Count; i++)
        {
            ItemsField item = new ItemsField();
            item.item_id = goods[i].ItemID;
            item.count = goods[i].Count;
            list.Add(item);
        }

        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", list);

        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
}
