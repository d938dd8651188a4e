/*
 * Drives the magic mine activation popup from notifications. A show request stores the building
 * id, data and panel state in MagicMineDataMgr, sets IsShowActive and asks the server for the
 * current power. The power reply then opens the window asynchronously, wires its listeners and
 * fills it. Each power-into reply recomputes the panel state and refreshes progress and buttons,
 * and item pushes refresh the owned count.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class ActiveInvestMediator : BaseMediator<ActiveInvestMediator, ActiveInvestWindow>
{
    public ActiveInvestMediator() : base(null) { }

    #region notifications
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowActiveInvestWin");
        list.Add("MsgReadMagicPowerResp");
        list.Add("MsgPowerIntoResp");
        list.Add("Update_Item_Push");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowActiveInvestWin":
                notification.Receive<ActiveInvestVO>(HandleShowActiveInvestWin);
                break;
            case "MsgReadMagicPowerResp":
                notification.Receive<ReadMagicPowerResp>(HandleReadMagicPowerResp);
                break;
            case "MsgPowerIntoResp":
                notification.Receive<Proportion>(HandlePowerIntoResp);
                break;
            case "Update_Item_Push":
                notification.Receive(HandleUpdateItemPush);
                break;
            default:
                break;
        }
    }
    #endregion


    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(UIPopup.PreClose, OnCloseWin);
            View.AddListener(ActiveInvestWindow.msg_power_into, OnPowerIntoBtnClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(UIPopup.PreClose, OnCloseWin);
            View.RemoveListener(ActiveInvestWindow.msg_power_into, OnPowerIntoBtnClick);
        }
    }

    /// <summary>
    /// Runs on the window's PreClose broadcast. Lowering IsShowActive stops a late power reply from
    /// reopening the window, and clearing View makes the other handlers skip their view updates.
    /// </summary>
    private void OnCloseWin()
    {
        Singleton<MagicMineDataMgr>.Instance.IsShowActive = false;
        RemoveEvent();
        View = null;
    }

    void HandleUpdateItemPush()
    {
        if (View)
        {
            View.UpdateItemLbl();
        }
    }

    void HandlePowerIntoResp(Proportion data)
    {
        if(data == null)
        {
            return;
        }

        // The state must be updated before UpdateView, because UpdateView reads ActivatePanelState
        // from MagicMineDataMgr to choose which button to show.
        if (View)
        {
            UpdateState(data);
            View.UpdateProgressView(data);
            View.UpdateView();
        }
    }

    void HandleReadMagicPowerResp(ReadMagicPowerResp Data)
    {
        if(Data == null)
        {
            return;
        }

        // The reply opens the window only after a show request has set this flag. View is assigned
        // inside the load callback, so listeners are added only once the prefab exists.
        if (Singleton<MagicMineDataMgr>.Instance.IsShowActive)
        {
            Singleton<UIMgr>.Instance.PushUIAsync<ActiveInvestWindow>("Prefabs/UI/Panel/WorldMap/MagicMine/ActiveInvest Panel", P =>
            {
                View = P;
                AddEvent();

                View.UpdateProgressView(Data.power);
                View.UpdateGainLbl(Data.return_rate);
                View.UpdateBuildSpr();
                View.UpdateItemLbl();
                View.UpdateView();
            }, UIMgr.Layer.UI);
        }
    }

    void HandleShowActiveInvestWin(ActiveInvestVO data)
    {
        if(data == null)
        {
            return;
        }
        // These values must be in place before the window starts, since its Start reads
        // BuildData.Name for the title and UpdateBuildSpr reads BuildData.Icon.
        Singleton<MagicMineDataMgr>.Instance.BuildID = data.BuildID;
        Singleton<MagicMineDataMgr>.Instance.ActivatePanelState = data.State;
        Singleton<MagicMineDataMgr>.Instance.BuildData = data.BuildData;
        Singleton<MagicMineDataMgr>.Instance.IsShowActive = true;
        BaseProxy<MapUnionProxy>.Instance.SendReadMagicPowerReq();
    }

    //点击动力注入按钮
    private void OnPowerIntoBtnClick()
    {
        // With no power items the player gets a toast and no request is sent.
        if(Singleton<MagicMineDataMgr>.Instance.PowerIntoItemCount == 0)
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("PowerItemNotEnough"));
        }
        else
        {
            BaseProxy<MapUnionProxy>.Instance.SendPowerIntoReq();
        }
    }

    //更新按钮状态，界面状态
    private void UpdateState(Proportion proportion)
    {
        // Full power switches the panel to the activate step; for example 10 of 10 gives Active,
        // while 7 of 10 stays on PowerInto.
        if(proportion.num == proportion.max)
        {
            Singleton<MagicMineDataMgr>.Instance.ActivatePanelState = ActiveInvestState.Active;
        }
        else
        {
            Singleton<MagicMineDataMgr>.Instance.ActivatePanelState = ActiveInvestState.PowerInto;
        }
    }
}
