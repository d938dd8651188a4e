/*
 * Builds and holds the list of city gain entries that CityGainMainWindow shows, and opens or
 * redraws that window when notifications arrive. Init keeps the CityGainTable rows whose IsView is
 * nonzero. It pairs each row with the id of the buff GlobalBuffMgr currently holds for that row's
 * ID, or 0 when there is none. The result goes into the LoopDataHolder that the window reads
 * through its static dataHolder. "chengshizengyi" builds the list on first use, then pushes the
 * window asynchronously and hooks its close events. "globalBuffChange" rebuilds the list and
 * redraws an open window, or with -1 empties the list until the next open.
 */
using SoltaTo.PB.Table;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PureMVC.Interfaces;

public class CityGainMainMediator : BaseMediator<CityGainMainMediator, CityGainMainWindow>, ILDobj<CityGainVO>
{
    /// <summary>
    /// Set by Init and cleared by a -1 buff change, so the next open rebuilds the list lazily.
    /// </summary>
    bool bInit = false;

    /// <summary>
    /// Backing store for the entries; the window's loop list reads it through Ldh, so replacing it
    /// via the setter changes what an open window draws on its next Start.
    /// </summary>
    LoopDataHolder<CityGainVO> _ldh = new LoopDataHolder<CityGainVO>();

    public CityGainMainMediator()
        : base(null) { }
    public LoopDataHolder<CityGainVO> Ldh
    {
        get { return _ldh; }
        set { _ldh = value; }
    }

    /// <summary>
    /// 城市增益条目数
    /// </summary>
    public int GainItemNum { get; private set; }

    /// <summary>
    /// Rebuilds the whole list on every call rather than patching one entry, so a buff change on
    /// any row leaves each curBuffId current. Example: three table rows with IsView 1, 0, 1 give
    /// two entries and GainItemNum 2.
    /// </summary>
    public void Init()
    {
        List<CityGainVO> list = TableDataMgr.GetTable<CityGainTable>().GetAllData().Where(x => x.IsView != 0)
                                                                      .Select(x => { 
                                                                             CityGainVO info = new CityGainVO();
                                                                             info.cfgTable = x;
                                                                             GlobalBuff buff = Singleton<GlobalBuffMgr>.Instance.GetCurBuffByType(x.ID);
                                                                             info.curBuffId = buff == null ? 0 : buff.id;
                                                                             return info;
                                                                         }).ToList();

        // The holder's contents are replaced before GainItemNum is set, so the count matches the
        // list just stored.
        SetData(list);
        GainItemNum = list.Count;

        bInit = true;
    }

    // 添加事件监听
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(PreClose, OnPreClose);
            View.AddListener(CityGainMainWindow.closeBtn, OnCloseBtn);
        }
    }

    // 移除事件监听
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(PreClose, OnPreClose);
            View.RemoveListener(CityGainMainWindow.closeBtn, OnCloseBtn);
        }
    }

    /// <summary>
    /// Runs when the window broadcasts PreClose; listeners are removed before View is cleared
    /// because RemoveEvent reaches them through View.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    /// <summary>
    /// Pops the window only if it is still open, but asks for the main window in either case.
    /// </summary>
    private void OnCloseBtn()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "chengshizengyi",
            "globalBuffChange"
        };
    }

    /// <summary>
    /// globalBuffChange is received with an int payload, which HandleGlobalBuffChange takes as the
    /// changed buff id.
    /// </summary>
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "chengshizengyi":
                notification.Receive(HandleShowCityGain);
                break;
            case "globalBuffChange":
                notification.Receive<int>(HandleGlobalBuffChange);
                break;
            default:
                break;
        }
    }

    public void SetData(List<CityGainVO> list) { Ldh.SetData(list); }

    //根据下标获得数据
    public CityGainVO GetDataByIndex(int index) { return Ldh.GetDataByIndex(index); }

    //获得整个数据
    public List<CityGainVO> GetData() { return Ldh.GetData(); }

    //清空
    public void Clear() { Ldh.Clear(); }

    //设置单个数据的状态
    public void SetSelected(int index, bool isSelected) { Ldh.SetSelected(index, isSelected); }

    public void SetSelected(bool select) { Ldh.SetSelected(select); }

    #region Handle_method

    /// <summary>
    /// 打开城市增益界面
    /// </summary>
    private void HandleShowCityGain()
    {
        if (!bInit)
        {
            Init();
        }
        
        // View is assigned and listened to only inside the load callback, so a buff change that
        // arrives before loading completes finds View empty and skips the redraw.
        Singleton<UIMgr>.Instance.PushUIAsync<CityGainMainWindow>("Prefabs/UI/Panel/CityGain/CityGainMain Panel",
            (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
            }
        }, UIMgr.Layer.UI);
    }

    private void HandleGlobalBuffChange(int changedId)
    {
        // -1 resets everything: the list is emptied and bInit cleared, so the next open calls Init
        // again; an open window is not redrawn here.
        if (changedId == -1)
        {
            Clear();
            GainItemNum = 0;
            bInit = false;
            return;
        }

        // Any other id rebuilds the full list, then redraws an open window, which ignores which id
        // changed.
        Init();

        if (View)
        {
            View.RefreshView(changedId);
        }
    }
    #endregion
}
