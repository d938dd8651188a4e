/*
 * Opens the gift reward record window on demand. show_reward_record_win only requests the records,
 * and the window is created when update_reward_record_data delivers them. It is then filled from
 * the RewardRecordVO.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

internal class UnionGiftRewardRecordMediator : BaseMediator<UnionGiftRewardRecordMediator, UnionGiftRewardRecordWindow>
{
    public UnionGiftRewardRecordMediator() : base(null) { }

    private void AddEvent()
    {
        if (View) View.AddListener("PreClose", OnPreClose);
    }

    private void RemoveEvent()
    {
        if (View) View.RemoveListener("PreClose", OnPreClose);
    }

    /// <summary>
    /// Runs when the window is about to close. Removing the listener and clearing View makes the
    /// next data notification push a fresh window.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add("show_reward_record_win");
        interests.Add("update_reward_record_data");
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_reward_record_win":
                notification.Receive(HandleShowRewardRecordWin);
                break;
            case "update_reward_record_data":
                notification.Receive<RewardRecordVO>(HandleUpdateRewardRecordData);
                break;
        }
    }

    private void HandleShowRewardRecordWin()
    {
        BaseProxy<UnionGiftProxy>.Instance.SendQueryReceivedRecordReq();
    }

    private void HandleUpdateRewardRecordData(RewardRecordVO vo)
    {
        if (vo == null)
            return;
        // A window is pushed only if none is open, so repeated data notifications refill the
        // existing window instead of stacking copies.
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionGiftRewardRecordWindow>("Prefabs/UI/Panel/Union/UnionGift/ReceiveRewardRecord Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.InitWindow(vo);
        }
    }
}
