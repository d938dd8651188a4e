/*
 * Scrollable popup that lists the fight records held by MassDataMgr. On init it finds its LoopTool
 * list and wires three handlers: the back button pops the window, the close button sends
 * ShowMainWindow, and the end of a scroll drag runs a pull check. When a drag leaves the content
 * at least 80 units past its limit, the window broadcasts msg_fetch_new for its mediator.
 * RefreshView then rebuilds or extends the list from the shared record count.
 */
using UnityEngine;

public class FightRecordWnd : UIPopup
{
    #region UI标签路径

    private  const string scrollview        = "scrollviewBG/scrollview";
    private  const string looptool_path     = "scrollviewBG/scrollview/loopTool";

    private  const string close_btn         = "top/closeBtn";
    private  const string back_btn          = "top/backBtn";


    private  const string type_lbl          = "containerTop/typeLbl";
    private  const string member_lbl        = "containerTop/memberLbl";
    private  const string enemy_lbl         = "containerTop/enemyLbl";
    private  const string time_lbl          = "containerTop/timeLbl";

    private  const string title_lbl         = "top/nameLbl";
    private LoopTool loopTool;
    #endregion

    /// <summary>
    /// Message name the mediator listens for; it is broadcast when the list is pulled past its end.
    /// </summary>
    public const string msg_fetch_new = "msg_fetch_new";
    // ------------------------------------------------------
    // 代理类重写实现
    // ------------------------------------------------------
    #region 重写protected方法
    protected override void OnInit()
    {
        Trans.Init();
        loopTool = transform.Find (looptool_path).GetComponent<LoopTool> ();
        InitEvent();
    }
    #endregion

    // ------------------------------------------------------
    // Unity EventFunctions - 事件函数（unity调用的方法）
    // ------------------------------------------------------
    #region UnityEvents - Unity自身事件方法

    private void Start()
    {
        InitView();
    }
    #endregion
    void InitView(){
        Trans[title_lbl].text = UIUtil.XLAT ("WarRecord");
        Trans [type_lbl].text = UIUtil.XLAT ("WarType");
        Trans [member_lbl].text = UIUtil.XLAT ("Members");
        Trans [enemy_lbl].text = UIUtil.XLAT ("Enemy");
        Trans [time_lbl].text = UIUtil.XLAT ("WarTime");
    }
    #region 监听自身UI事件
    private void InitEvent()
    {
        
        Trans[back_btn].onClick = ()=>
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        };
        Trans[close_btn].onClick = ()=>
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
        };
        Trans [scrollview].scrollView.onDragFinished = OnDragFinished;
    }
    #endregion

    #region Private methods
    void OnDragFinished()
    {
        Bounds b = Trans [scrollview].scrollView.bounds;
        // This is the offset the panel would apply to bring the content back inside its clip. For
        // example, a y of -120 passes the -80 threshold and fetches more records, while -50 does
        // nothing.
        Vector3 constraint = Trans [scrollview].scrollView.panel.CalculateConstrainOffset (b.min, b.max);
        if (constraint.y <= -80) {			
            Broadcast (msg_fetch_new);
        }
    }
    #endregion

    #region Public methods
    public void RefreshView(){
        // Page 0 rebuilds the list from scratch with Init. Any other page, including the -1 set by
        // ResetFightRecord, goes to Refresh with the current record count.
        if (Singleton<MassDataMgr>.Instance.CurFightRecordPage == 0) {
            loopTool.Init (Singleton<MassDataMgr>.Instance.FightRecordLst.Count);
        } else {
            loopTool.Refresh (Singleton<MassDataMgr>.Instance.FightRecordLst.Count);
        }
    }
    #endregion

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
