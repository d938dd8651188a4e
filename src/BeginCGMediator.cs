/*
 * Opens the opening CG panel when the "show_begin_cg_window" notification arrives: it stops the
 * loading music, has UIMgr switch to the BeginCG panel prefab on the UI layer, and hooks two view
 * events. "login_in" from the view sends "GO_TO_ROLE_CREATE", while "PreClose" unhooks both
 * listeners and then drops the View reference, so AddEvent and RemoveEvent act on the same View
 * instance.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using System.Collections;
using UnityEngine;

/// <summary>
/// CG动画
/// </summary>
class BeginCGMediator : BaseMediator<BeginCGMediator, BeginCGWindow>
{
    public BeginCGMediator() :
        base(null)
    {

    }


    /// <summary>
    /// 消息映射表
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        List<string> noteList = new List<string>();
        noteList.Add("show_begin_cg_window");
        return noteList;
    }

    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="Notification"></param>
    public override void HandleNotification(PureMVC.Interfaces.INotification Notification)
    {
        switch (Notification.Name)
        {
            case "show_begin_cg_window":
                Notification.Receive(HandleShowBeginCGWindow);
                break;
        }
    }

    /// <summary>
    /// 显示CG动画界面
    /// </summary>
    private void HandleShowBeginCGWindow()
    {
        SingletonMB<AudioManager>.Instance.StopSound(GameSoundEnum.MUSIC_LOADING);
        View = Singleton<UIMgr>.Instance.ChangeUI<BeginCGWindow>("Prefabs/UI/Panel/BeginCG/BeginCG Panel", UIMgr.Layer.UI);
        
        // If ChangeUI gave back no view, AddEvent adds no listeners.
        AddEvent();
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("login_in", LoginIn);
            View.AddListener("PreClose", CloseWin);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("login_in", LoginIn);
            View.RemoveListener("PreClose", CloseWin);
        }
    }

    private void LoginIn()
    {
        AppFacade.Instance.SendNotification("GO_TO_ROLE_CREATE");
    }

    private void CloseWin()
    {
        // Listeners are removed while View is still set, because RemoveEvent does nothing once
        // View is null.
        RemoveEvent();
        View = null;
    }
}
