/*
 * Connects the newbie guide window to game notifications and to the shared NewbieGuideDataMgr
 * singleton. Notifications named in ListNotificationInterests arrive in HandleNotification, which
 * unpacks each payload and hands it to a handler, and most handlers pass the event on to a Check
 * method of the data manager. Showing a guide creates the window on first use and wires its click
 * events and the camera slide-end event. Hiding either keeps the window or pops it and unwires
 * them. Clicks inside the window come back here to advance the guide, and a step that needs a
 * camera move shows only the mask until the slide ends.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;

/// <summary>
/// NewbieGuideMediator.
/// </summary>
public class NewbieGuideMediator : BaseMediator<NewbieGuideMediator, NewbieGuideWindow>
{
    /// <summary>
    /// ListNotificationInterests.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        // Each name here must match a case label in HandleNotification. A name left out of this
        // list is never delivered to this mediator, even though its case exists below.
        List<string> _List = new List<string>();
        _List.Add("SHOW_NEWBIEGUIDE");
        _List.Add("HIDE_NEWBIEGUIDE");
        _List.Add("SHOW_NEWBIEGUIDE_MASK");
        _List.Add("NODE_NEWBIEGUIDE");
        _List.Add("TASK_NEWBIEGUIDE");
        _List.Add("SCENE_COMPLETE");
        _List.Add("BUILD_CONSTRUCT_COMPLETE");
        _List.Add("BUILD_UPGRADE_COMPLETE");
        _List.Add("OWN_HURT_SOLDIER");
        _List.Add("JION_UNION");
        _List.Add("OPEN_UI");
        _List.Add("GOTO_WORLD_MAP");
        _List.Add("LORD_LEVEL_UP");
        _List.Add("BUILD_HARVEST_STATE");
        return _List;
    }

    /// <summary>
    /// HandleNotification.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        // Each case unpacks the payload type its sender uses: a NewbieGuideVO, an int id, a
        // CityEntityVO, or no payload at all. Names without a case fall to the default and are
        // ignored.
        switch (notification.Name)
        {
            case "SHOW_NEWBIEGUIDE":
                notification.Receive<NewbieGuideVO>(HandleShowNewbieGuideWindow);
                break;
            case "HIDE_NEWBIEGUIDE":
                notification.Receive(HandleHideNewbieGuideWindow);
                break;
            case "SHOW_NEWBIEGUIDE_MASK":
                notification.Receive(HandleShowNewbieGuideMask);
                break;
            case "NODE_NEWBIEGUIDE":
                notification.Receive<int>(HandleNodeNewbieGuide);
                break;
            case "TASK_NEWBIEGUIDE":
                notification.Receive<int>(HandleUpdateTask);
                break;
            case "SCENE_COMPLETE":
                notification.Receive(HandleSceneComplete);
                break;
            case "BUILD_CONSTRUCT_COMPLETE":
            // Finishing a building and upgrading one are treated alike, because both report the
            // building's ID and new level to the data manager.
            case "BUILD_UPGRADE_COMPLETE":
                notification.Receive<CityEntityVO>(HandleBuildComplete);
                break;
            case "OWN_HURT_SOLDIER":
                notification.Receive(HandleOwnHurtSoldier);
                break;
            case "JION_UNION":
                notification.Receive(HandleJonUnion);
                break;
            case "OPEN_UI":
                notification.Receive<int>(HandleOpenUI);
                break;
            case "GOTO_WORLD_MAP":
                notification.Receive(HandleGotoWorldMap);
                break;
            case "LORD_LEVEL_UP":
                notification.Receive(HandleLordLevelUp);
                break;
            case "BUILD_HARVEST_STATE":
                notification.Receive<CityEntityVO>(HandleBuildHarvest);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// AddEvent.
    /// </summary>
    private void AddEvent()
    {
        // Window click events are wired only when a window exists, but the camera subscription is
        // added in every case. Only HandleShowNewbieGuideWindow calls this method, and only right
        // after it creates the window, so each window gets one set of handlers.
        if(View)
        {
			View.AddListener(NewbieGuideWindow.DialogClick, OnDialogClick);
			View.AddListener(NewbieGuideWindow.FrameClick, OnFrameClick);
            View.AddListener(NewbieGuideWindow.FingerClick, OnFingerClick);
            View.AddListener(NewbieGuideWindow.AreaClick, OnAreaClick);
        }
        Singleton<GameCameraMgr>.Instance.OnSlideEndEvent += OnSlideEnd;
	}

    /// <summary>
    /// RemoveEvent.
    /// </summary>
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(NewbieGuideWindow.DialogClick, OnDialogClick);
            View.RemoveListener(NewbieGuideWindow.FrameClick, OnFrameClick);
            View.RemoveListener(NewbieGuideWindow.FingerClick, OnFingerClick);
            View.RemoveListener(NewbieGuideWindow.AreaClick, OnAreaClick);
        }
        // This must remove the same handler that AddEvent added. Otherwise every new window would
        // add one more OnSlideEnd subscription, and a single camera slide would rebuild the view
        // several times.
        Singleton<GameCameraMgr>.Instance.OnSlideEndEvent -= OnSlideEnd;
    }

    /// <summary>
    /// HandleShowNewbieGuideWindow.
    /// </summary>
    private void HandleShowNewbieGuideWindow(NewbieGuideVO vo)
    {
        if(vo == null)
        {
            Debuger.LogError("NewbieGuideVO Is Null");
            return;
        }

        // An existing window is shown again without new listeners. Only a newly pushed window goes
        // through AddEvent, which keeps each handler from being wired twice.
        if (View != null)
        {
            View.Show();
        }
        else
        {
            View = Singleton<UIMgr>.Instance.PushUI<NewbieGuideWindow>("Prefabs/UI/Panel/NewbieGuide/NewbieGuide Panel", UIMgr.Layer.NewbieGuide);
            AddEvent();
        }

        // A camera move draws only the mask. The step content is built later in OnSlideEnd, once
        // the camera reaches MoveCameraPos and the window's enabled flag is set.
        if(vo.IsMoveCamera)
        {
            View.ShowMask();
            Singleton<GameCameraMgr>.Instance.MoveToBuilding(vo.MoveCameraPos, true, null);
        }
        else
        {
             InitView(vo);
        }
    }

    /// <summary>
    /// HandleHideNewbieGuideWindow.
    /// </summary>
    private void HandleHideNewbieGuideWindow()
    {
        if (View != null)
        {
            // While the guide as a whole is still open, the window is only hidden so the next step
            // can reuse it. Once the guide is closed, the window is unwired and popped from the
            // NewbieGuide layer.
            if (Singleton<NewbieGuideDataMgr>.Instance.IsOpenNewbieGuide)
            {
                View.Hide();
            }
            else
            {
                RemoveEvent();
                Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.NewbieGuide);
                // Clearing View makes the next show push a new window and call AddEvent again.
                View = null;
            }
        }
    }

    /// <summary>
    /// HandleShowNewbieGuideMask.
    /// </summary>
    private void HandleShowNewbieGuideMask()
    {
        if (View != null)
        {
            View.ShowMask();
        }
    }

    /// <summary>
    /// HandleNodeNewbieGuide
    /// </summary>
    private void HandleNodeNewbieGuide(int id)
    {
        // An id of 0 carries no node, so nothing is marked as ended and no new check is started.
        if (id == 0)
            return;

        Singleton<NewbieGuideDataMgr>.Instance.SetNodeEnd(id);
        Singleton<NewbieGuideDataMgr>.Instance.CheckNodeGuide();
    }

    /// <summary>
    /// HandleUpdateTask.
    /// </summary>
    private void HandleUpdateTask(int id)
    {
        // A task id that starts no task guide falls back to checking node guides. For example,
        // CheckTaskGuide(5) returning false leads to CheckNodeGuide().
        if (!Singleton<NewbieGuideDataMgr>.Instance.CheckTaskGuide(id))
        {
            Singleton<NewbieGuideDataMgr>.Instance.CheckNodeGuide();
        }
    }

    /// <summary>
    /// HandleSceneComplete.
    /// </summary>
    private void HandleSceneComplete()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckSceneComplete();
    }

    /// <summary>
    /// HandleBuildComplete.
    /// </summary>
    private void HandleBuildComplete(CityEntityVO vo)
    {
        if(vo != null)
        {
            // The building is reported as a key/value pair: Key holds the building's table ID and
            // Value holds its current level.
            Singleton<NewbieGuideDataMgr>.Instance.CheckBuildComplete(new KvField{ Key = vo.BuildData.ID, Value = vo.Level});
        }
    }

    /// <summary>
    /// HandleOwnHurtSoldier.
    /// </summary>
    private void HandleOwnHurtSoldier()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckOwnHurtSoldier();
    }

    /// <summary>
    /// HandleJonUnion.
    /// </summary>
    private void HandleJonUnion()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckJionUnion();
    }

    /// <summary>
    /// HandleOpenUI.
    /// </summary>
    private void HandleOpenUI(int uiID)
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckOpenUI(uiID);
    }

    /// <summary>
    /// HandleGotoWorldMap.
    /// </summary>
    private void HandleGotoWorldMap()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckGotoWorldMap();
    }

    /// <summary>
    /// HandleLordLevelUp
    /// </summary>
    private void HandleLordLevelUp()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckLordLevel();
    }

    /// <summary>
    /// HandleBuildHarvest
    /// </summary>
    private void HandleBuildHarvest(CityEntityVO vo)
    {
        if (vo != null)
        {
            // The entity's type enum is passed as its int value.
            Singleton<NewbieGuideDataMgr>.Instance.CheckBuildHarvest((int)vo.Type);
        }
    }

    /// <summary>
    /// OnDialogClick.
    /// </summary>
    private void OnDialogClick()
    {
        // The dialog, finger and area clicks all advance to the next sub-step. Only a frame click
        // goes through ClickTarget instead.
        Singleton<NewbieGuideDataMgr>.Instance.CheckSubNodeGuide();
    }

    /// <summary>
    /// OnFrameClick.
    /// </summary>
    private void OnFrameClick()
    {
        Singleton<NewbieGuideDataMgr>.Instance.ClickTarget();
    }

    /// <summary>
    /// OnFingerClick.
    /// </summary>
    private void OnFingerClick()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckSubNodeGuide();
    }

    /// <summary>
    /// OnAreaClick.
    /// </summary>
    private void OnAreaClick()
    {
        Singleton<NewbieGuideDataMgr>.Instance.CheckSubNodeGuide();
    }

    /// <summary>
    /// InitView.
    /// </summary>
    private void InitView(NewbieGuideVO vo)
    {
        // An empty or destroyed window is skipped, so a late camera slide after the window is
        // popped draws nothing.
        if (View)
        {
            View.InitView(vo);
        }
    }

    /// <summary>
    /// OnSlideEnd.
    /// </summary>
    private void OnSlideEnd(Vector3 scenePos, Vector3 modelPos)
    {
        // IsNewbieGuideView is set by the window's OnEnable and OnDisable. A camera slide
        // therefore rebuilds the current step only while the guide window is active, and a slide
        // with the guide hidden is ignored.
        if (Singleton<NewbieGuideDataMgr>.Instance.IsNewbieGuideView)
        {
            InitView(Singleton<NewbieGuideDataMgr>.Instance.CurrentVO);
        }
    }
}
