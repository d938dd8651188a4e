/*
 * One row of the mass detail list: it shows a troop's player name, soldier count, avatar and march
 * countdown, plus a recall button and an expand arrow. The window calls RefreshView with a
 * MassDetailVO. That call resets the row, picks which widgets are visible from the march state and
 * from whether the local user launched the mass, and, if the troop has not yet arrived, subscribes
 * to TimeDataMgr's per-second event to tick the countdown. The arrow broadcasts ShowMassDetailItem
 * or HideMassDetailItem with the troop id and Sort. Every row listens for ShowMassDetailItem so
 * that other open rows collapse their arrows, and OnDisable unsubscribes both the listener and the
 * timer.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class MassDetailItem : FindNoder {

    const string name_lbl = "nameLbl";
    const string troop_lbl = "soldierAmtLbl";
    const string avatar_spr = "avatarSpr";
    const string sendback_btn = "containerRecall/recallBtn";
    const string sendback_lbl = "containerRecall/recallBtn/lbl";
    const string cntr_sendback = "containerRecall";
    const string arrow_btn = "arrowBtn";
    const string state_lbl = "marchStateLbl";
    const string cntr_state_lbl = "containerRecall/stateLbl";

    /// <summary>
    /// Chooses which label gets the countdown text: the one inside the recall container (launcher's
    /// view) when true, otherwise the standalone state label.
    /// </summary>
    private bool mIsInCNTR;
    /// <summary>
    /// Guards EndTimer so it only removes the OnSecondEvent handler after StartTimer has added it.
    /// </summary>
    private bool mIsTimerRun;
    /// <summary>
    /// True while this row's shared detail panel is shown and the arrow is rotated.
    /// </summary>
    private bool mClickState;
    private MassDetailVO mVO;


    /// <summary>
    /// Child index of this row in the window's table, written by the window's RecordSort and sent
    /// with the arrow broadcast so the detail panel is placed right after this row.
    /// </summary>
    public int Sort { get; set; }

    protected override void OnInit()
    {
        InitView();
    }

    void InitView()
    {
        Trans[sendback_lbl].text = UIUtil.XLAT("Repatriation");
    }

    protected override void OnInitEvent()
    {
        Trans[sendback_btn].onClick = () =>
        {
            // Asks the server to kick this row's player, identified by pinfo.id, from the mass.
            BaseProxy<MassProxy>.Instance.SendKickReq(mVO.MassID, mVO.Info.pinfo.id);
        };

        Trans[arrow_btn].onClick = OnArrowBtnClick;
    }

    protected override void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("ShowMassDetailItem", OnShowItemMsg);
    }

    protected override void OnDisable()
    {
        EndTimer();
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("ShowMassDetailItem", OnShowItemMsg);
    }

    protected void OnShowItemMsg(TroopVO VO)
    {
        // Another row was opened. Because the window has only one detail panel, this row collapses
        // its arrow locally and does not broadcast a Hide.
        if (VO.ID != mVO.Info.pinfo.id && mClickState)
        {
            mClickState = !mClickState;
            RefreshArrowSprite();
        }
    }

    void RefreshNameLbl()
    {
        Trans[name_lbl].text = mVO.Info.pinfo.name;
    }

    void RefreshSoldierLbl()
    {
        Trans[troop_lbl].text = UIUtil.XLAT("TroopAmt") + " : " + Singleton<MassDataMgr>.Instance.CalSoldierAmt(mVO.Info);
    }

    void RefreshAvatar()
    {
        PlayerImagePB mInfo = TableDataMgr.GetTable<PlayerImageTable>().GetData(mVO.Info.pinfo.icon);

        if (mInfo == null)
        {
            Debuger.LogError("MassDetailItem No Find iconData {0}", mVO.Info.pinfo.icon);
            return;
        }

        Trans[avatar_spr].spriteName = mInfo.Icon;
    }

    void OnArrowBtnClick()
    {
        TroopVO vo = new TroopVO();
        vo.ID = mVO.Info.pinfo.id;
        vo.Sort = Sort;

        // The current state picks the message before it is flipped. For example, a closed row
        // sends Show, then mClickState becomes true and the arrow turns to -90.
        if (mClickState)
            Singleton<GlobalEventMgr>.Instance.Broadcast("HideMassDetailItem", vo);
        else
            Singleton<GlobalEventMgr>.Instance.Broadcast("ShowMassDetailItem", vo);

        mClickState = !mClickState;
        RefreshArrowSprite();
    }


    void RefreshArrowSprite()
    {
        if (mClickState)
        {
            Trans[arrow_btn].transform.localRotation = Quaternion.Euler(0, 0, -90);
        }
        else
        {
            Trans[arrow_btn].transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    void ResetState()
    {
        // Rows are pooled and reused by the window, so default visibility and the arrow rotation
        // are restored and any running countdown is stopped before the new data is applied.
        Trans[cntr_sendback].activeSelf = true;
        Trans[state_lbl].activeSelf = true;
        Trans[arrow_btn].transform.localRotation = Quaternion.Euler(0, 0, 0);
        EndTimer();
    }


    public void RefreshView(MassDetailVO VO)
    {
        mVO = VO;
        ResetState();

        //# 行军中
        if (VO.MarchState == MassMarchStateEnum.MarchAttack)
        {
            // A marching troop gets no recall button and no countdown timer; the state label shows
            // fixed text.
            Trans[cntr_sendback].activeSelf = false;
            Trans[state_lbl].text = UIUtil.XLAT("HasBeenSet");
        }
        //# 集结中
        else if (VO.MarchState == MassMarchStateEnum.MassAttack)
        {
            Trans[cntr_sendback].activeSelf = true;
            //# 集结发起者
            if (VO.LauncherID == Singleton<UserDataMgr>.Instance.UserID)
            {
                Trans[cntr_sendback].activeSelf = true;
                Trans[state_lbl].activeSelf = false;

                // The launcher sees recall buttons on other members' rows but not on their own
                // row.
                if (VO.LauncherID == VO.Info.pinfo.id)
                    Trans[cntr_sendback].activeSelf = false;

                mIsInCNTR = true;
            }
            //# 集结参与者
            else
            {
                Trans[cntr_sendback].activeSelf = false;
                Trans[state_lbl].activeSelf = true;
                mIsInCNTR = false;
            }

            // The countdown only runs while arrive_time is still in the future. EndTimer runs
            // first so the per-second handler is never added twice.
            if (!CheckIsArrive())
            {
                EndTimer();
                StartTimer();
            }

            // Fills the label at once so it is correct before the first tick, including when the
            // troop has already arrived.
            RefreshStateLbl(Singleton<TimeDataMgr>.Instance.ServerTime);

        }
        else
        {
            Debuger.LogError("MassDetailItem RefreshView() State Is Error! {0}", VO.MarchState);
        }

        RefreshNameLbl();
        RefreshSoldierLbl();
        RefreshAvatar();
    }

    void StartTimer()
    {
        mIsTimerRun = true;
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnUpdateEvent;
    }

    void EndTimer()
    {
        if (mIsTimerRun)
            Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnUpdateEvent;

        mIsTimerRun = false;
    }

    bool CheckIsArrive()
    {
        // Equal times count as arrived.
        if (mVO.Info.arrive_time <= Singleton<TimeDataMgr>.Instance.ServerTime)
            return true;

        return false;
    }

    void OnUpdateEvent(int serverTimeStamp)
    {
        RefreshStateLbl(serverTimeStamp);
    }

    void RefreshStateLbl(int serverTimeStamp)
    {
        // Example: arrive_time 1000 and server time 940 give SecondsFormat(60). At 1000 or later,
        // the arrived text is shown instead.
        if (mVO.Info.arrive_time <= serverTimeStamp)
        {
            if (mIsInCNTR)
                Trans[cntr_state_lbl].text = UIUtil.XLAT("HasBeenSet");
            else
                Trans[state_lbl].text = UIUtil.XLAT("HasBeenSet");

            return;
        }

        if (mIsInCNTR)
            Trans[cntr_state_lbl].text = DataUtil.SecondsFormat(mVO.Info.arrive_time - serverTimeStamp);
        else
            Trans[state_lbl].text = DataUtil.SecondsFormat(mVO.Info.arrive_time - serverTimeStamp);
    }
}
