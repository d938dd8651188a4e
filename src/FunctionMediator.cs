/*
 * Opens, toggles and closes the popup of function buttons for a city building and forwards the
 * chosen function. "ShowBuildFunction" creates the window when there is none, fills it with the
 * buttons for the building's state, and remembers the building in _vo. A button's
 * "BUILD_FUNCTION_SELECT" message is re-sent as a notification named by that message, carrying
 * _vo, and the popup is hidden. When the window reports PreClose, the mediator drops both the
 * window and _vo, so the next show creates a new window.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;
using UnityEngine;
using System;

public class FunctionMediator : BaseMediator<FunctionMediator, FunctionWindow>
{
    private CityEntityVO _vo;

    public FunctionMediator() : base(null)
    { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowBuildFunction");
        list.Add("HideBuildFunction");
        list.Add("BUILD_FUNCTION_SELECT");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowBuildFunction":
                notification.Receive<CityEntityVO>(HandleShowFunctionWindow);
                break;
            case "HideBuildFunction":
                notification.Receive(HandleHideFunctionWindow);
                break;
            case "BUILD_FUNCTION_SELECT":
                notification.Receive<string>(HandleFunctionSelect);
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", new Callback(OnCloseWin));
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            // Delegates compare by target and method, so this new Callback removes the one added
            // in AddEvent.
            View.RemoveListener("PreClose", new Callback(OnCloseWin));
        }
    }

    void HandleShowFunctionWindow(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.Log("建筑VO信息获取失败");
            return;
        }

        // Buildings in the Harvest state get no popup.
        if (vo.State == CityState.Harvest)
        {
            return;
        }
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<FunctionWindow>("Prefabs/UI/Panel/Build/BuildFunction Panel", UIMgr.Layer.Scene);
            AddEvent();
        }
        else
        {
            // A second show for the building already on screen hides the popup, making the request
            // a toggle; a different building reuses the window.
            if (View.gameObject.activeSelf && vo == View.GetBuildingEntityVO())
            {
                View.Hide();
                return;
            }
            else
            {
                View.Show();
            }
        }
        InitItemView(vo);
    }

    void HandleHideFunctionWindow()
    {
        if (View)
        {
            View.Hide();
        }
    }

    void HandleFunctionSelect(string message)
    {
        if (_vo == null)
        {
            Debuger.Log("建筑VO信息获取失败");
            return;
        }
        if (string.IsNullOrEmpty(message))
        {
            return;
        }
        AppFacade.Instance.SendNotification<CityEntityVO>(message, _vo);
        HandleHideFunctionWindow();
    }

    void InitItemView(CityEntityVO vo)
    {
        _vo = vo;
        List<int> btnIDs = new List<int>();
        List<WorldButtonPB> lstBtns = new List<WorldButtonPB>();
        // States not listed leave btnIDs empty, so the window gets no buttons.
        switch (vo.State)
        {
            case CityState.Normal:
                btnIDs = vo.BuildData.FreeButton;
                break;
            case CityState.Product:
                btnIDs = vo.BuildData.ProductingButton;
                break;
            case CityState.Construct:
            case CityState.ConstructImmediate:
            case CityState.Upgrade:
            case CityState.UpgradeImmediate:
            case CityState.Dismantle:
            case CityState.DismantleImmediate:
                btnIDs = vo.BuildData.BuildingButton;
                break;
            default:
                break;
        }
        for (int i = 0; i < btnIDs.Count; i++)
        {
            WorldButtonPB temp = TableDataMgr.GetTable<WorldButtonTable>().GetData(btnIDs[i]);
            // Skips a row already in the list, so a repeated entry appears once.
            if (!lstBtns.Contains(temp))
            {
                lstBtns.Add(temp);
            }
        }

        if (View)
        {
            View.IntiItemView(vo, lstBtns);
        }
    }

    /// <summary>
    /// With View and _vo cleared, a later selection is ignored and the next show builds a new
    /// window.
    /// </summary>
    private void OnCloseWin()
    {
        RemoveEvent();
        View = null;
        _vo = null;
    }
}
