/*
 * Drives the resource-selection window for investing in a magic mine. A ShowSelectResWin
 * notification only sends an invest-limit request. The MsgInvestLimitResp reply opens the window
 * the first time and refreshes it while it is open. The window's confirm broadcast checks the four
 * selected amounts held in MagicMineDataMgr against the lower limit, then sends the invest request
 * and pops the window. Closing clears MagicMineDataMgr, unhooks the listeners and drops View, so
 * the next reply loads a new window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class SelectResourceMediator : BaseMediator<SelectResourceMediator, SelectResourceWindow>
{
    public SelectResourceMediator() : base(null) { }

    /// <summary>
    /// HandleNotification's switch acts on exactly these two names.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();
        notifications.Add("ShowSelectResWin");
        notifications.Add("MsgInvestLimitResp");
        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowSelectResWin":
                notification.Receive(HandleShowSelectResWin);
                break;
            case "MsgInvestLimitResp":
                // The reply payload is passed to HandleInvestLimitResp typed as MyInvestLimitResp.
                notification.Receive<MyInvestLimitResp>(HandleInvestLimitResp);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called only from the async load callback, once the window exists. RemoveEvent undoes it in
    /// OnPreClose, so a closed window keeps no handlers pointing here.
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(SelectResourceWindow.msg_confirm, OnConfirm);
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(SelectResourceWindow.msg_confirm, OnConfirm);
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        // The selected amounts live in MagicMineDataMgr rather than in the window, so they are
        // reset here. View is nulled last so that HandleInvestLimitResp pushes a fresh window on
        // the next reply.
        Singleton<MagicMineDataMgr>.Instance.ClearData();
        RemoveEvent();
        View = null;
    }

    private void HandleShowSelectResWin()
    {
        BaseProxy<MapUnionProxy>.Instance.SendMyInvestLimitReq();
    }

    /// <summary>
    /// 收到投资信息数据
    /// </summary>
    /// <param name="data"></param>
    private void HandleInvestLimitResp(MyInvestLimitResp data)
    {
        // A null reply neither opens nor refreshes the window.
        if (data == null)
        {
            return;
        }

        //到行军窗口
        if (null == View)
        {
            // The window loads asynchronously, so View stays null until this callback runs.
            // Listeners are wired before the first UpdateView.
            Singleton<UIMgr>.Instance.PushUIAsync<SelectResourceWindow>("Prefabs/UI/Panel/WorldMap/MagicMine/SelectResource Panel", delegate (SelectResourceWindow p)
            {
                View = p;
                AddEvent();

                //刷新界面
                View.UpdateView(data);

            }, UIMgr.Layer.UI);
        }
        else
        {
            //刷新界面
            View.UpdateView(data);
        }
    }

    private void OnItemSlide()
    {
        if (View)
        {
            View.UpdateSelectView();
        }
    }

    private void OnConfirm()
    {
        //toast 最低投资
        if (!Check())
        {
            // The text is the localized InvestWarn format filled with the lower limit. The window
            // stays open so the player can adjust the amounts.
            Singleton<UIMgr>.Instance.Toast(string.Format(UIUtil.XLAT("InvestWarn"), Singleton<MagicMineDataMgr>.Instance.InvestLowerLimit));
            return;
        }
        // OnPreClose clears these amounts, so the request is built from them before the window is
        // popped.
        SendInvestReq();
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

    private void SendInvestReq()
    {
        // All four resource types are sent in fixed order, including any left at zero.
        List<ItemsField> resList = new List<ItemsField>();
        MagicMineDataMgr data = Singleton<MagicMineDataMgr>.Instance;
        resList.Add(CreateItemsField(ItemBaseType.Food, data.FoodSelectAmt));
        resList.Add(CreateItemsField(ItemBaseType.Wood, data.WoodSelectAmt));
        resList.Add(CreateItemsField(ItemBaseType.Iron, data.IronSelectAmt));
        resList.Add(CreateItemsField(ItemBaseType.Silver, data.SilverSelectAmt));
        BaseProxy<MapUnionProxy>.Instance.SendInvestReq(resList);
    }

    private ItemsField CreateItemsField(ItemBaseType type, int num)
    {
        // The resource enum value is used directly as the item id in the request.
        return new ItemsField() { item_id = (int)type, count = num };
    }

    /// <summary>
    /// Check投资下限
    /// </summary>
    /// <returns></returns>
    private bool Check()
    {
        // Each nonzero amount must reach the lower limit, and at least one amount must be nonzero.
        // With lower = 100: Food 50 fails; Food 0 with Wood 200 passes; all four at 0 fails.
        MagicMineDataMgr mgr = Singleton<MagicMineDataMgr>.Instance;
        int lower = mgr.InvestLowerLimit;
        if (mgr.FoodSelectAmt != 0 && mgr.FoodSelectAmt < lower)
        {
            return false;
        }

        if (mgr.WoodSelectAmt != 0 && mgr.WoodSelectAmt < lower)
        {
            return false;
        }

        if (mgr.IronSelectAmt != 0 && mgr.IronSelectAmt < lower)
        {
            return false;
        }

        if (mgr.SilverSelectAmt != 0 && mgr.SilverSelectAmt < lower)
        {
            return false;
        }

        if (mgr.FoodSelectAmt == 0 &&
            mgr.WoodSelectAmt == 0 &&
            mgr.IronSelectAmt == 0 &&
            mgr.SilverSelectAmt == 0)
        {
            return false;
        }
        return true;
    }
}
