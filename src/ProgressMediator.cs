/*
 * Drives the scene-layer progress window, which holds one bar per building. "ShowBuildProgress"
 * pushes the window on first use, shows it again afterwards, and adds or refreshes that building's
 * bar. "HideBuildProgress" removes only that building's bar. The window's PreClose detaches the
 * listener and drops the view, so the next show pushes a new window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;

public class ProgressMediator : BaseMediator<ProgressMediator, ProgressWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowBuildProgress");
        list.Add("HideBuildProgress");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowBuildProgress":
                notification.Receive<CityEntityVO>(HandleShowProgressWindow);
                break;
            case "HideBuildProgress":
                notification.Receive<CityEntityVO>(HandleHideProgressWindow);
                break;
            default:
                break;
        }

    }

    #region event
    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
        }
    }

    #endregion

    void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }

    void HandleShowProgressWindow(CityEntityVO vo)
    {
        if (vo == null)
        {
            // A null entity is logged and ignored, for both show and hide.
            Debuger.LogError("建筑实例VO不存在");
            return;
        }

        if (null == View)
        {
            View = Singleton<UIMgr>.Instance.PushUI<ProgressWindow>("Prefabs/UI/Panel/Build/BuildProgress Panel", UIMgr.Layer.Scene);
            AddEvent();
        }
        else {
            // The window is shown again before the new bar is added or refreshed.
            View.Show();
        }

        View.InitView(vo);
    }

    void HandleHideProgressWindow(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("建筑实例VO不存在");
            return;
        }

        // Hiding does nothing when no window exists.
        if(View) View.HideView(vo);
    }

    /// <summary>
    /// 处理建筑信息更新
    /// </summary>
    void HandleUpdateBuildPush(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("建筑实例VO不存在");
            return;
        }

        // Construction, upgrade and dismantle need build time info; production needs work time
        // info.
        if (vo.State == CityState.Construct || vo.State == CityState.Upgrade || vo.State == CityState.Dismantle)
        {
            if (vo.BuildTimeInfo != null && View)
            {
                View.InitView(vo);
            }
        }

        if (vo.State == CityState.Product && vo.WorkTimeInfo != null)
        {
            // Resource fields in production get no progress bar refresh.
            if(CityMgr.IsResField(vo.Type))
            {
                return;
            }

            if(View)
            {
                View.InitView(vo);
            }
        }
    }
}
