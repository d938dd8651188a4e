/*
 * Drives one row that shows a mass fight: the user's side on the left, the opponent on the right,
 * a state strip and a countdown. RefreshView asks MassDataMgr to build the own, enemy and state
 * models from a FightingReport, then draws state, own and enemy in that order. Drawing the state
 * starts a countdown driven by TimeDataMgr's per-second event. When server time passes the end
 * time, the row hides, sends RefreshMassPanel and destroys itself. Clicking either side sends
 * TransmitCoordinate with that side's position.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MassComItem : FindNoder
{
    #region UI标签路径
    protected const string cntr_per                 = "CNTRL/CNTRPer";
    protected const string cntr_build               = "CNTRL/CNTRBuild";

    protected const string opp_cntr_per             = "CNTRR/CNTRPer";
    protected const string opp_cntr_build           = "CNTRR/CNTRBuild";

    protected const string title_bg_spr             = "titleBgSpr";
    protected const string arrow_spr                = "dirSpr";
    protected const string title_lbl                = "titleBgSpr/lbl";

    protected const string name_lbl                 = "CNTRL/nameLbl";
    protected const string pos_lbl                  = "CNTRL/posLbl";

    protected const string opp_name_lbl             = "CNTRR/nameLbl";
    protected const string opp_pos_lbl              = "CNTRR/posLbl";

    protected const string state_lbl                = "stateLbl";
    protected const string time_lbl                 = "timeLbl";

    protected const string player_avatar_spr        = "CNTRL/CNTRPer/avatarSpr";
    protected const string build_avatar_spr         = "CNTRL/CNTRBuild/buildSpr";

    protected const string opp_player_avatar_spr    = "CNTRR/CNTRPer/avatarSpr";
    protected const string opp_build_avatar_spr     = "CNTRR/CNTRBuild/buildSpr";

    protected const string left_click_reg           = "CNTRL";
    protected const string right_click_reg          = "CNTRR";
    #endregion
    // 结束时间
    protected int mTimeStamp;

    protected MassHeadVO     mOwnVO;

    protected MassHeadVO     mEnemyVO;

    protected MassStateVO    mStateVO;

    /// <summary>
    /// True while OnSecondUpdate is subscribed, so EndTimer unsubscribes only after a matching
    /// StartTimer.
    /// </summary>
    private bool mIsTimerRun;
    #region 重写MonoBehaviour方法

    protected override void OnDisable()
    {
        // Drops the per-second subscription so a disabled row stops receiving ticks.
        EndTimer();
    }
    protected override void OnInit()
    {
    }

    protected override void OnInitEvent()
    {
        Trans[left_click_reg].onClick = () =>
        {
            // Reads the mOwnVO set by RefreshView, so RefreshView must run before the row is
            // clicked.
            AppFacade.Instance.SendNotification("TransmitCoordinate", CreateCoordinateVO(mOwnVO.Pos));
        };

        Trans[right_click_reg].onClick = () =>
        {
            AppFacade.Instance.SendNotification("TransmitCoordinate", CreateCoordinateVO(mEnemyVO.Pos));
        };
    }
    #endregion

    #region 实现专属方法
    protected CurrentCoordinateVO CreateCoordinateVO(Vector2 Pos)
    {
        // The casts truncate the float position toward zero, so (12.7, 5.2) becomes (12, 5).
        // IsSimulateClickTile is set on every coordinate built here.
        CurrentCoordinateVO Vo = new CurrentCoordinateVO
        {
                X = (int)Pos.x,
                Y = (int)Pos.y,
                IsSimulateClickTile = true
        };
        return Vo;
    }

    void InitView(){
        Trans [state_lbl].text = UIUtil.XLAT ("Marching");
    }
    protected virtual void RefreshOwnView(MassHeadVO OwnVO)
    {
        // Shows the position as x:y, so a position of (120, 45) gives "120:45".
        Trans[pos_lbl].text = OwnVO.Pos.x + "" + ":" + OwnVO.Pos.y;
        
        // 如果是玩家类型
        if (OwnVO.MassType == MassTypeEnum.Player)
        {
            // Player rows hide the building container. In this class only ResetState turns it back
            // on.
            Trans[cntr_build].activeSelf = false;

            // No first player when the world table has no entry for this side.
            if (OwnVO.FirstPlayer == null) { return; }
            PlayerImagePB iconData = TableDataMgr.GetTable<PlayerImageTable>().GetData(OwnVO.FirstPlayer.icon);

            if (iconData == null)
            {
                Debuger.LogError("MassComItem No Find iconData {0}", OwnVO.FirstPlayer.icon);
                return;
            }

            // This is reached only when the icon ID resolves, so a missing image leaves the
            // previous avatar and name in place.
            Trans[player_avatar_spr].spriteName = iconData.Icon;

            Trans[name_lbl].text = OwnVO.Name;

        }
        else
        {
            Trans[cntr_per].activeSelf = false;

            // Non-player rows take their icon from the world table row held in PBData.
            Trans[build_avatar_spr].spriteName = OwnVO.PBData.Icon;

            Trans[name_lbl].text = OwnVO.Name;
        }
    }
    protected virtual void RefreshEnemyView(MassHeadVO EnemyVO)
    {
        Trans[opp_pos_lbl].text = EnemyVO.Pos.x + "" + ":" + EnemyVO.Pos.y;

        // 如果是玩家类型
        if (EnemyVO.MassType == MassTypeEnum.Player)
        {
            Trans[opp_cntr_build].activeSelf = false;

            // No first player when the world table has no entry for this side.
            if (EnemyVO.FirstPlayer == null) { return; }
            PlayerImagePB iconData = TableDataMgr.GetTable<PlayerImageTable>().GetData(EnemyVO.FirstPlayer.icon);

            if (iconData == null)
            {
                Debuger.LogError("MassComItem No Find iconData {0}", EnemyVO.FirstPlayer.icon);
                return;
            }

            // Mirrors the own-side logic on the right-hand containers.
            Trans[opp_player_avatar_spr].spriteName = iconData.Icon;

            Trans[opp_name_lbl].text = EnemyVO.Name;
        }
        else
        {
            Trans[opp_cntr_per].activeSelf = false;

            Trans[opp_build_avatar_spr].spriteName = EnemyVO.PBData.Icon;

            Trans[opp_name_lbl].text = EnemyVO.Name;
        }
    }
    protected virtual void RefreshStateView(MassStateVO StateVO)
    {
        // The countdown starts before the type check, so it runs even when the state type is
        // neither Attack nor Defend.
        StartTimer(StateVO.Time);

        if (StateVO.StateType == MassStateEnum.Attack)
        {
            Trans[title_bg_spr].spriteName = MassConst.GreenStrip;

            Trans[arrow_spr].spriteName = MassConst.ArrowToR;

            Trans [title_lbl].text = UIUtil.XLAT ("AttackRally");
        }
        else if (StateVO.StateType == MassStateEnum.Defend)
        {
            Trans[title_bg_spr].spriteName = MassConst.RedStrip;

            Trans[arrow_spr].spriteName = MassConst.ArrowToL;

            Trans[title_lbl].text = UIUtil.XLAT("Defense");
        }
        else
        {
            // Dismantling and Dismantled states from CreateStateVO end up here, leaving strip,
            // arrow and title as they were.
            Debuger.LogError("MassComItem RefreshStateView() No Find Correct State Type");
            return;
        }
    }

    /// <summary>
    /// Turns all four side containers back on. The refresh methods only ever hide them, so this
    /// undoes an earlier choice between player and building.
    /// </summary>
    protected virtual void ResetState()
    {
        Trans[cntr_build].activeSelf = true;
        Trans[cntr_per].activeSelf = true;

        Trans[opp_cntr_build].activeSelf = true;
        Trans[opp_cntr_per].activeSelf = true;
    }

    public virtual void RefreshView(FightingReport Data)
    {
        // Only sets the localized marching label, and it repeats on every refresh.
        InitView();
        MassDataMgr MassDataP = Singleton<MassDataMgr>.Instance;
        
        mOwnVO      = MassDataP.CreateOwnVO(Data);
        mEnemyVO    = MassDataP.CreateEnemyVO(Data);
        // All three models come from MassDataMgr, which decides own versus enemy by whether the
        // first attacker shares the user's union.
        mStateVO    = MassDataP.CreateStateVO(Data);

        // 刷新State界面
        RefreshStateView(mStateVO);

        // 刷新Own界面
        RefreshOwnView(mOwnVO);

        // 刷新Enemy界面
        RefreshEnemyView(mEnemyVO);
    }



    /// <summary>
    /// 开始计时
    /// </summary>
    protected void StartTimer(int TimeStamp)
    {
        // 先清除上一个计时
        EndTimer();

        mTimeStamp = TimeStamp;
        // Shows the time left immediately instead of waiting up to a second for the first tick.
        // For example, an end of 1000 at server time 940 shows 60 seconds.
        RefreshTimeLbl(mTimeStamp - Singleton<TimeDataMgr>.Instance.ServerTime);
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnSecondUpdate;
        mIsTimerRun = true;
    }
    /// <summary>
    /// 结束计时
    /// </summary>
    protected void EndTimer()
    {
        if (mIsTimerRun)
        {
            Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnSecondUpdate;
            mIsTimerRun = false;
        }
    }
   
    /// <summary>
    /// The close check is strictly greater than. With an end of 1000, the label shows 0 at server
    /// time 1000 and the row closes at 1001.
    /// </summary>
    protected virtual void OnSecondUpdate(int serverTime)
    {
        // 如果服务器当前时间已经大于结束时间
        if (serverTime > mTimeStamp)
        {
            EndTimer();
            // The row is hidden and its timer stopped before RefreshMassPanel is sent, so whatever
            // that notification triggers sees the row inactive.
            gameObject.SetActive(false);

            // 消息触发刷新
            AppFacade.Instance.SendNotification("RefreshMassPanel");
            Destroy(gameObject);
        }
        else
        {
            RefreshTimeLbl(mTimeStamp - serverTime);
        }
    }
    
    protected void RefreshTimeLbl(int Interval)
    {
        Trans[time_lbl].text = DataUtil.SecondsFormat(Interval);
    }
    #endregion
}
