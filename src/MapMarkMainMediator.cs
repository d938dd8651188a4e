/*
 * Mediates the mark list window: it opens the window on notification, wires its buttons, and keeps
 * the list and MapMarkMgr's holder in step with the chosen tab. Each tab switch or refresh pulls a
 * list from MapMarkDataCenter and stores it in the holder that rows read by index. It then hands
 * that list to the view. Multi-select, select-all and delete act through MapMarkMgr. The window's
 * PreClose event removes listeners, resets the tab and mode, and clears the holder, so the next
 * open starts fresh.
 */
using SoltaTo.PB.Proto;
using System.Collections.Generic;
using UnityEngine;

public class MapMarkMainMediator : BaseMediator<MapMarkMainMediator, MapMarkMainWindow>
{

    /// <summary>
    /// All to Enemy equal the type values GetDataList takes; None is 4, which GetDataList treats as
    /// out of range.
    /// </summary>
    public enum MapMarkTab
    {
        None = 4,
        All = 0,
        Important = 1,
        Friend = 2,
        Enemy = 3,
    };

    /// <summary>
    /// -1 means no tab yet, so the first OnSwitchTab after opening is never skipped as a repeat.
    /// </summary>
    private int _curTab = -1;
    public int curTab
    {
        get { return _curTab; }
        private set { _curTab = value; }
    }

	/// <summary>
	/// Read by each list row to decide whether its checkbox shows.
	/// </summary>
	public bool CurCtrlNodeFlag {get; private set;}

    public MapMarkMainMediator() : base(null)
    {

    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("Top/CloseButton", OnCloseBtnClick);
            View.AddListener<bool>("multiselectBtn", OnMultiCheck);
            View.AddListener<int>("switchTab", OnSwitchTab);
            View.AddListener<bool>("scrollViewBg/CtrlPanel/allSelect", OnAllSelectBox);
            View.AddListener("scrollViewBg/CtrlPanel/deleteBtn", OnDeleteBtnClick);

            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("Top/CloseButton", OnCloseBtnClick);
            View.RemoveListener<bool>("multiselectBtn", OnMultiCheck);
            View.RemoveListener<int>("switchTab", OnSwitchTab);
            View.RemoveListener<bool>("scrollViewBg/CtrlPanel/allSelect", OnAllSelectBox);
            View.RemoveListener("scrollViewBg/CtrlPanel/deleteBtn", OnDeleteBtnClick);

            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    // 删除响应
    private void OnDeleteBtnClick()
    {
        Singleton<MapMarkMgr>.Instance.DeleteSelectedMails();
    }

    private void OnAllSelectBox(bool select)
    {
        if (View)
        {
            // Rows already built get the toggle state directly, while the holder's copy is set
            // through MapMarkMgr.
            List<MapMarkLoopItem> itemList = View.loopTool.GetItemList<MapMarkLoopItem>();
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].SetSelectedState(select);
            }

            Singleton<MapMarkMgr>.Instance.SetSelected(select);
        }
    }


    private void OnSwitchTab(int tabIndex)
    {
        // A click on the current tab does nothing; an out-of-range tab still changes _curTab but
        // leaves the list untouched, because GetDataList returns null.
        if (_curTab == tabIndex)
        {
            return;
        }

        _curTab = tabIndex;

        List<MapMarkItemVO> refreshData = Singleton<MapMarkDataCenter>.Instance.GetDataList(_curTab);
        if (refreshData != null)
        {
            RefreshListViewBySwitchTab(refreshData);
        }
    }

    private void OnMultiCheck(bool show)
    {
        CurCtrlNodeFlag = show;

        // Toggling multi-select in either direction clears all selections first.
        OnAllSelectBox(false);

        if (View == null)
        {
            Debug.LogError("view is null");
            return;
        }
        View.ShowSelect(show);
    }

    private void OnCloseBtnClick()
    {
        if (View == null)
        {
            return;
        }
        Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }

    // UI被Pop了
    private void OnPreClose()
    {
        // View is nulled only after listeners are removed, because RemoveEvent acts only while
        // View is set.
        RemoveEvent();
        View = null;

        _curTab = -1;
        CurCtrlNodeFlag = false;

        Singleton<MapMarkMgr>.Instance.Clear();
    }

    #region 生命周期

    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add(MapMarkPublic.OpenMapMarkMainWindow);
        interests.Add(MapMarkPublic.CloseMapMarkMainWindow);
        interests.Add(MapMarkPublic.RefreshMapMarkMainView);

        return interests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case MapMarkPublic.OpenMapMarkMainWindow:
                notification.Receive(HandleOpenMapMarkMainWindow);
                break;

            case MapMarkPublic.CloseMapMarkMainWindow:
                notification.Receive(HandleCloseMapMarkMainWindow);
                break;

            case MapMarkPublic.RefreshMapMarkMainView:
                notification.Receive(RefreshListView);
                break;

            default:
                break;
        }
    }

    #endregion

    #region 响应

    private void HandleOpenMapMarkMainWindow()
    {
        // The window loads asynchronously; listeners and the initial All tab are set only once it
        // arrives, and nothing happens if loading yields null.
        Singleton<UIMgr>.Instance.PushUIAsync<MapMarkMainWindow>("Prefabs/UI/Panel/MapMark/MapMarkMain Panel", (win) =>
        {
            if (win != null)
            {
                View = win;
                AddEvent();
                OnSwitchTab((int)MapMarkTab.All);
            }
        }, UIMgr.Layer.UI);
    }

    private void HandleCloseMapMarkMainWindow()
    {
        OnCloseBtnClick();
    }

    public void RefreshListViewBySwitchTab(List<MapMarkItemVO> list)
    {
        if (View)
        {
            Singleton<MapMarkMgr>.Instance.SetData(list);
            View.RefreshBySwitch(list);
        }
    }

    /// <summary>
    /// Used after deletions: it re-reads the current tab's list and calls View.Refresh rather than
    /// RefreshBySwitch.
    /// </summary>
    public void RefreshListView()
    {
        if (View)
        {
            List<MapMarkItemVO> list = Singleton<MapMarkDataCenter>.Instance.GetDataList(_curTab);
            if (list == null)
            {
                return;
            }
            Singleton<MapMarkMgr>.Instance.SetData(list);
            View.Refresh(list);
        }
    }

    #endregion
}
