/*
 * Connects application notifications to the wall defence window. A "fangyu" notification carrying
 * a CityEntityVO opens the window if none is open and wires its broadcast events. It also caches
 * the building's ID, level and type in WallProxy and sends a wall query. The three response
 * notifications refresh the view's defence, progress and state. Button broadcasts from the view
 * become WallProxy requests or further notifications, and PreClose unhooks the events and drops
 * the view so the next open starts fresh.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
public class WallDefendMediator : BaseMediator<WallDefendMediator, WallDefendWindow>
{
    /// <summary>
    /// No view exists at construction; HandleShowWallDefendWinodw creates and assigns one.
    /// </summary>
    public WallDefendMediator() : base(null)
    {

    }

    void AddEvent()
    {
        // Skips registration when no window is open; each name here pairs with a RemoveListener
        // call in RemoveEvent.
        if(View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("back", OnBackClick);
            View.AddListener("burning_fix",OnBurningFixClick);
            View.AddListener("burning_outfire",OnBurningOutFireClick);
            View.AddListener("burning_free_recovery",OnBurningFreeRecovery);
            View.AddListener("free_recovery", OnFreeRecoveryClick);
            View.AddListener("fix", OnFixClick);
            View.AddListener("more_info", OnMoreInfoClick);
        }
    }

    void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("back", OnBackClick);
            View.RemoveListener("burning_fix",OnBurningFixClick);
            View.RemoveListener("burning_outfire", OnBurningOutFireClick);
            View.RemoveListener("burning_free_recovery",OnBurningFreeRecovery);
            View.RemoveListener("free_recovery", OnFreeRecoveryClick);
            View.RemoveListener("fix", OnFixClick);
            View.RemoveListener("more_info", OnMoreInfoClick);
        }
    }

    void OnPreClose()
    {
        // Clearing View after removing the listeners makes the next "fangyu" create a new window
        // and register the events again.
        RemoveEvent();
        View = null;    
    }

    public override IList<string> ListNotificationInterests()
    {
        // Builds a fresh list on each call, holding the four names HandleNotification switches on.
        List<string> list = new List<string>();
        list.Add("fangyu");
        list.Add("query_wall_resp");
        list.Add("outfire_resp");
        list.Add("recovery_resp");
        return list;
    }
    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name)
        {
            case "fangyu":
                // Opening reads the payload as a CityEntityVO; the three responses pass no payload
                // here and all refresh the view.
                notification.Receive<CityEntityVO>(HandleShowWallDefendWinodw);
                break;
            case "query_wall_resp":
            case "outfire_resp":
            case "recovery_resp":
                notification.Receive(HandleUpdateView);
                break;
            default:
                break;
        }
    }

    void HandleUpdateView()
    {
        // Responses that arrive while no window is open are dropped.
        if(View)
        {
            View.UpdateDefView();
            View.UpdateProgress();
            View.UpdateState();
        }
    }

    void HandleShowWallDefendWinodw(CityEntityVO vo)
    {
        if(vo==null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }

        //初始化界面
        if(View == null)
        {
            // The window is created only when none exists, and events are added once per created
            // window, matching their removal in OnPreClose.
            View = Singleton<UIMgr>.Instance.ChangeUI<WallDefendWindow>("Prefabs/UI/Panel/Wall/Wall Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
        {
            //缓存ID，type，level
            BaseProxy<WallProxy>.Instance.BuildID = vo.ServerID;
            BaseProxy<WallProxy>.Instance.BuildLv = vo.Level;
            BaseProxy<WallProxy>.Instance.BuildingType = vo.LvData.BuildType;

            // send qurey req 
            BaseProxy<WallProxy>.Instance.SendQueryWallReq();

            // State is updated and the view initialized right away, without waiting for the query
            // reply; a later query_wall_resp refreshes the view again through HandleUpdateView.
            BaseProxy<WallProxy>.Instance.UpdateCurWallState();
            View.InitProxy();
            View.UpdateState();
        }
    }

    void OnBurningFixClick()
    {
        string strConfirm = string.Format(UIUtil.XLAT("WallText2"),BaseProxy<WallProxy>.Instance.GetFixConGoldCoinNum(),BaseProxy<WallProxy>.Instance.GetFixConRecoverEnduranceNum());
        // The confirm text is filled with the gold cost and the endurance it restores.
        var msgWindow = Singleton<UIMgr>.Instance.MsgBox(strConfirm, 46);
        msgWindow.OnConfirm( ()=>{
            // Gold is rechecked when the player confirms, so a balance that dropped after the box
            // opened still blocks the request; too little gold only logs.
            int num = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if(num >= BaseProxy<WallProxy>.Instance.GetFixConGoldCoinNum())
            {
                BaseProxy<WallProxy>.Instance.SendChargeRecoveryReq();
            }else
            {
                Debuger.Log("gold coin not enough");
            }

        });
    }

    void OnFixClick()
    {
        string strConfirm = string.Format(UIUtil.XLAT("WallText2"),BaseProxy<WallProxy>.Instance.GetFixConGoldCoinNum(),BaseProxy<WallProxy>.Instance.GetFixConRecoverEnduranceNum());
        var msgWindow = Singleton<UIMgr>.Instance.MsgBox(strConfirm, 46);
        // Same confirm and gold check as OnBurningFixClick, ending in the same charged recovery
        // request.
        msgWindow.OnConfirm( ()=>{
            int num = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if(num >= BaseProxy<WallProxy>.Instance.GetFixConGoldCoinNum())
            {
                BaseProxy<WallProxy>.Instance.SendChargeRecoveryReq();
            }else
            {
                Debuger.Log("gold coin not enough");
            }

        });
    }

    void OnBurningOutFireClick()
    {
        BaseProxy<WallProxy>.Instance.SendOutFireReq();
    }

    void OnBurningFreeRecovery()
    {
        BaseProxy<WallProxy>.Instance.SendFreeRecoveryReq();
    }

    void OnFreeRecoveryClick()
    {
        // Sends the same free recovery request as OnBurningFreeRecovery.
        BaseProxy<WallProxy>.Instance.SendFreeRecoveryReq();
    }

    void OnMoreInfoClick()
    {   
        // Builds the info payload from the values cached in WallProxy when the window opened.
        BuildingVO bvo = new BuildingVO();
        bvo.buildID = BaseProxy<WallProxy>.Instance.BuildID;
        bvo.buildType = BaseProxy<WallProxy>.Instance.BuildingType;
        bvo.buildLv = BaseProxy<WallProxy>.Instance.BuildLv;
        AppFacade.Instance.SendNotification("show_more_info",bvo);
    }
    void OnBackClick()
    {
        // Back goes to the main window by notification; this handler does not close the view
        // itself.
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }
}
