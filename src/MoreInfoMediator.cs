/*
 * Opens the shared "more info" window on "showCommonMoreInfoWin". It pushes the window once,
 * reuses it afterwards, and each time hands it the builder and rebuilds its contents. It listens
 * for the window's PreClose and back messages. Closing runs the builder's callback and, for a real
 * close, rolls the camera back. Going back sends "xiangqing" with the building found by position
 * ID. "closeCommonMoreInfoWin" detaches the listeners and drops the view, so the next show pushes
 * a new window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;


public class MoreInfoMediator : BaseMediator<MoreInfoMediator, MoreInfoWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("showCommonMoreInfoWin");
        list.Add("closeCommonMoreInfoWin");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "showCommonMoreInfoWin":
                notification.Receive<MoreInfoBuilder>(HandleShowCommonMoreInfoWindow);
                break;
            case "closeCommonMoreInfoWin":
                notification.Receive(HandleCloseCommonMoreInfoWin);
                break;
            default:
                break;
        }

    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener<bool>("PreClose", OnCloseClick);
            View.AddListener(MoreInfoWindow.msg_back, OnBackClick);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener<bool>("PreClose", OnCloseClick);
            View.RemoveListener(MoreInfoWindow.msg_back, OnBackClick);
        }
    }

    void HandleShowCommonMoreInfoWindow(MoreInfoBuilder builder)
    {
        // Listeners are added only when the window is created, so reusing the view never doubles
        // them.
        if(null == View)
        {
            View = Singleton<UIMgr>.Instance.PushUI<MoreInfoWindow>("Prefabs/UI/Panel/Build/BuildMoreInfo Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        // The builder is assigned before InitWindow because the load callbacks it starts read the
        // builder's fields.
        View.Builder=builder;
        View.InitWindow();
    }

    void HandleCloseCommonMoreInfoWin()
    {
        RemoveEvent();
        View = null;
    }

    void OnBackClick()
    {
        // A missing building or entity means the back button sends nothing.
        CityEntity cityBuild = CityMgr.GetEntityByPID(View.Builder.positionID);
        if (cityBuild != null && cityBuild.EntityVO != null)
        {
            AppFacade.Instance.SendNotification<CityEntityVO>("xiangqing", cityBuild.EntityVO);
        }
    }

    void OnCloseClick(bool isClose)
    { 
        // isClose is the window's flag: true after the close button and false after the back
        // button. Only a true close rolls the camera back.
        if (isClose)
        {
            Singleton<GameCameraMgr>.Instance.RollBackBuilding();
        }
        View.Builder.CloseCallbackFunc();
    }
}
