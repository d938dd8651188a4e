using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Mediator for the common building detail window. DetailMediator fills a BuildingDetailBuilder and
/// sends it; this shows it and hands the window's buttons to the builder's callbacks.
/// </summary>
public class BuildingDetailMediator : BaseMediator<BuildingDetailMediator, BuildingDetailWindow>
{
    public BuildingDetailMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyPublic.SHOW_COMMON_BUILDING_DETAIL_WIN);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyPublic.SHOW_COMMON_BUILDING_DETAIL_WIN:
                notification.Receive<BuildingDetailBuilder>(HandleShowBuildingDetailWin);
                break;
            default:
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener(PreClose, OnPreClose);
            View.AddListener(BuildingDetailWindow.msg_back, OnBackClick);
            View.AddListener(BuildingDetailWindow.msg_more_info, OnMoreInfoClick);
            View.AddListener(BuildingDetailWindow.msg_remove, OnRemoveClick);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(PreClose, OnPreClose);
            View.RemoveListener(BuildingDetailWindow.msg_back, OnBackClick);
            View.RemoveListener(BuildingDetailWindow.msg_more_info, OnMoreInfoClick);
            View.RemoveListener(BuildingDetailWindow.msg_remove, OnRemoveClick);
        }
    }

    void HandleShowBuildingDetailWin(BuildingDetailBuilder builder)
    {
        if (builder == null)
        {
            Debuger.LogError("BuildingDetailMediator builder is null!");
            return;
        }
        if (null == View)
        {
            // The window is created once and reused; a later builder, such as the one sent on the
            // way back from the more info window, just refreshes it.
            View = Singleton<UIMgr>.Instance.PushUI<BuildingDetailWindow>("Prefabs/UI/Panel/Build/BuildDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        View.Builder = builder;
        View.InitWindow();

        //镜头看向建筑
        Singleton<GameCameraMgr>.Instance.LookAtBuilding(builder.Position);
    }

    void OnBackClick()
    {
        if (View.Builder.BackCallbackFunc != null)
        {
            View.Builder.BackCallbackFunc();
        }
    }

    void OnMoreInfoClick()
    {
        if (View.Builder.MoreInfoCallbackFunc != null)
        {
            View.Builder.MoreInfoCallbackFunc();
        }
    }

    void OnRemoveClick()
    {
        if (View.Builder.RemoveCallbackFunc != null)
        {
            View.Builder.RemoveCallbackFunc();
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        // Clearing View makes the next show request push a new window.
        View = null;
    }
}
