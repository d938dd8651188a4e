/*
 * Mediates the garrison window through six notifications, keeping the ReinForceVO currently on
 * screen and driving ReinforceInfoWindow. A show opens the window only if none is open, subscribes
 * to PreClose, destroys rows of any earlier VO and disposes that VO if it is a different object,
 * then builds rows for the new one. A removal by player id finds the row through the VO's
 * ItemObjDic, lowers the VO total, refreshes the count label and destroys the row. "guanlizhujun"
 * only sends a defense list request for the player's own castle and leaves the window alone.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.Map.UI;
using SoltaTo.Map;

public class ReinforceInfoMediator : BaseMediator<ReinforceInfoMediator, ReinforceInfoWindow>
{
    /// <summary>
    /// The VO whose rows are on screen; null before the first show and again after PreClose.
    /// </summary>
    private ReinForceVO reinForceVO;

    public ReinforceInfoMediator()
        : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> interestList = new List<string>();
        interestList.Add("ShowReinforceInfoWindow");
        interestList.Add("HideReinforceInfoWindow");
        interestList.Add("guanlizhujun");
        interestList.Add("ResetReinforceTablePos");
        interestList.Add("RemoveOneReinforceItem");
        interestList.Add("RemoveOneReinforceFromPlayerId");
        return interestList;
    }

    public override void HandleNotification(INotification notification)
    {
        // Each handler receives the notification body as the type its sender must supply:
        // ReinForceVO, GameObject or int.
        switch (notification.Name)
        {
            case "ShowReinforceInfoWindow":
                notification.Receive<ReinForceVO>(HandleShowReinforceInfoWindow);
                break;
            case "HideReinforceInfoWindow":
                notification.Receive(HandleHideReinforceInfoWindow);
                break;
            case "guanlizhujun":
                notification.Receive(HandleManageReinforce);
                break;
            case "ResetReinforceTablePos":
                notification.Receive(HandleResetReinforceTablePos);
                break;
            case "RemoveOneReinforceItem":
                notification.Receive<GameObject>(HandleRemoveOneReinforceItem);
                break;
            case "RemoveOneReinforceFromPlayerId":
                notification.Receive<int>(HandleRemoveOneReinforceFromPlayerId);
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

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// After this the VO is disposed and View is null, so a later removal by player id returns
    /// early until the window is shown again.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        reinForceVO.Dispose();
        reinForceVO = null;
        View = null;
    }

    void HandleShowReinforceInfoWindow(ReinForceVO reinforceVO)
    {
        if (null == reinforceVO)
            return;

        // An open window is reused, so a second show rebuilds the rows inside the same window.
        if (View == null)
        {
            View = UIMgr.Instance.PushUI<ReinforceInfoWindow>("Prefabs/UI/Panel/Embassy/ReinforceInfo Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
        {
            if (reinForceVO != null)
            {
                // The rows of the earlier list are removed before the new ones are built.
                foreach (GameObject obj in reinForceVO.ItemObjDic.Values)
                {
                    if (obj)
                    {
                        View.RemoveOneItem(obj);
                    }
                }
                reinForceVO.ItemObjDic.Clear();
                // Re-showing the same VO skips Dispose, which would otherwise clear the player
                // list that is about to be displayed.
                if (reinForceVO != reinforceVO)
                {
                    reinForceVO.Dispose();
                }
            }
            reinForceVO = reinforceVO;
            View.InitReinforcesInfo(reinforceVO);
        }
    }

    void HandleHideReinforceInfoWindow()
    {
        if (View)
        {
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

    void HandleManageReinforce()
    {
        int mapCastleId = TileGridDataMgr.Instance.SelfCastleID;
        MapUnionProxy.Instance.SendDefenseListReq(mapCastleId);
    }

    void HandleResetReinforceTablePos()
    {
        if (View)
        {
            View.ResetTablePos();
        }
    }

    /// <summary>
    /// Destroys the given row without touching the VO, so ItemObjDic can keep an entry for a
    /// destroyed object; the removal by id checks for this with !obj.
    /// </summary>
    void HandleRemoveOneReinforceItem(GameObject obj)
    {
        if (!obj)
        {
            Debuger.LogError("传入的obj的值为空!!!");
            return;
        }

        if (View)
        {
            View.RemoveOneItem(obj);
            View.ResetTablePos();
        }
    }

    void HandleRemoveOneReinforceFromPlayerId(int playerId)
    {
        if (View == null)
            return;

        // Both the missing key and the destroyed object return before the VO changes, so the total
        // stays in step with the rows on screen.
        if (!reinForceVO.ItemObjDic.ContainsKey(playerId))
        {
            Debuger.LogError(playerId + "对应的 obj 不存在");
            return;
        }

        GameObject obj = reinForceVO.ItemObjDic[playerId];
        if (!obj)
        {
            Debuger.LogError(playerId + "对应的 obj 不存在 或被删除掉了");
            return;
        }

        // The VO is updated first so its returned total feeds the label, e.g. total 500, limit
        // 1000 and a 200-soldier player give ":300/1000"; then the row is destroyed and the table
        // repositioned to close the gap.
        int rNum = reinForceVO.RemoveOnePlayer(playerId);

        View.UpdateForceNum(rNum, reinForceVO.ReinForceLimit);
        View.RemoveOneItem(obj);
        View.ResetTablePos();
    }
}
