/*
 * Draws one list row for a mass or march report, adding march-state behaviour to MassComItem.
 * RefreshView stores the id, resets the widgets, derives mMarchState from MassDataMgr, lets the
 * base class draw the shared parts, then caches a MassInfoVO and sets the Marching or Assembly
 * label. While the row is enabled, a MassFightPushMsg push with a matching id redraws it. A
 * countdown runs through OnSecondUpdate. When it expires, every row except a MassAttack one leaves
 * MassDataMgr.Dict, asks the panel to relayout and destroys itself.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MassItem : MassComItem
{
    // 次要玩家头像
    public const string second_spr = "CNTRL/CNTRPer/CNTRSecondPer/avatarSpr";
    // 人数
    public const string per_lbl = "CNTRL/CNTRPer/CNTRPerAmt/lbl";
    // 人数
    public const string opp_per_lbl = "CNTRR/CNTRPer/CNTRPerAmt/lbl";
    // 人数
    public const string cntr_opp = "CNTRR/CNTRPer/CNTRPerAmt";
    // 次要玩家头像
    public const string opp_second_spr = "CNTRR/CNTRPer/CNTRSecondPer/avatarSpr";
    // 次要玩家头像
    public const string opp_second_spr_frame = "CNTRR/CNTRPer/CNTRSecondPer";
    // 集合，加入/视野
    public const string add_btn = "CNTRL/joinBtn";
    // 集结状态
    public MassMarchStateEnum mMarchState;
    // 集结数据
    private MassInfoVO mMassInfoVO;
    // ID
    public int mMassID 
    {
        get;
        set;
    }

    protected override void OnInitEvent ()
    {
        base.OnInitEvent ();
    }
    // 加入/视野Click
    private void OnMassDetailClick()
    {
        AppFacade.Instance.SendNotification<MassInfoVO>( "ShowMassDetailWnd", mMassInfoVO);
    }
    private void OnHelpClick()
    {
        // Wired only for the MassDefend state, where the button sends the own position instead of
        // opening the detail window.
        AppFacade.Instance.SendNotification<CurrentCoordinateVO>( "TransmitCoordinate", CreateCoordinateVO(mOwnVO.Pos));
    }
    // Add Lst
    protected override void OnEnable()
    {
        GlobalEventMgr.Instance.AddListener<FightingReport>("MassFightPushMsg", HandlePush);
    }
    // remove lst
    protected override void OnDisable()
    {
        // OnSecondUpdate also triggers this by deactivating an expired row, so the listener is
        // dropped and the timer stopped before the object is destroyed.
        GlobalEventMgr.Instance.RemoveListener<FightingReport>("MassFightPushMsg", HandlePush);

        EndTimer();
    }
    // 处理推送信息
    protected virtual void HandlePush( FightingReport Data)
    {
        // Pushes for other ids are ignored, and so is any push while the derived state is None.
        // Removal reports are not drawn here; MassWnd destroys registered rows for them.
        if (Data.id == mMassID && mMarchState != MassMarchStateEnum.None)
        {
            if (MassDataMgr.Instance.IsRemove(Data) == false)
            {
                RefreshView(Data);
            }
        }
    }
    
    public override void RefreshView( FightingReport Data)
    {
        mMassID = Data.id;
        // 重置ui到起始状态
        ResetState();

        // The state is derived before base.RefreshView so that RefreshOwnView and
        // RefreshEnemyView, which read mMarchState, see the value for this report.
        RefreshMassMarchState(Data);
        // 刷新标题与状态
        base.RefreshView(Data);

        // 刷新集结数据
        RefreshMassInfoVO(Data);

        // 集合还是行军
        RefreshMarchingView(Data);
    }

    public void RefreshMarchingView( FightingReport Data)
    {
        if (MassDataMgr.Instance.IsMarching(Data))
        {
            Trans[state_lbl].text = UIUtil.XLAT("Marching");
        }
        else
        {
            Trans[state_lbl].text = UIUtil.XLAT("Assembly");
        }
    }
    // 刷新集结数据
    private void RefreshMassInfoVO( FightingReport Data)
    {
        mMassInfoVO = MassDataMgr.Instance.CreateMassInfoVO(Data);
    }

    // 标题
    protected override void RefreshStateView( MassStateVO StateVO)
    {
        // Timer
        StartTimer(StateVO.Time);

        // 已发起集结
        if (StateVO.StateType == MassStateEnum.Attack)
        {
            // Attack and Dismantling share the green strip and right arrow, while Defend and
            // Dismantled share the red strip and left arrow; within each pair only the title
            // differs. The countdown above starts before the branch, so it runs even for an
            // unknown state.
            Trans[title_bg_spr].spriteName = MassConst.GreenStrip;

            Trans[arrow_spr].spriteName = MassConst.ArrowToR;

            Trans[title_lbl].text = UIUtil.XLAT("Mass");
        }
        // 已被进攻
        else if (StateVO.StateType == MassStateEnum.Defend)
        {
            Trans[title_bg_spr].spriteName = MassConst.RedStrip;

            Trans[arrow_spr].spriteName = MassConst.ArrowToL;

            Trans[title_lbl].text = UIUtil.XLAT("Defense");
        }
        // 行军中拆中
        else if (StateVO.StateType == MassStateEnum.Dismantling)
        {
            Trans[title_bg_spr].spriteName = MassConst.GreenStrip;

            Trans[arrow_spr].spriteName = MassConst.ArrowToR;

            Trans[title_lbl].text =  UIUtil.XLAT("Chaichuzhong");
        }   
        // 被拆中
        else if (StateVO.StateType == MassStateEnum.Dismantled)
        {
            Trans[title_bg_spr].spriteName = MassConst.RedStrip;

            Trans[arrow_spr].spriteName = MassConst.ArrowToL;

            Trans[title_lbl].text = UIUtil.XLAT("Dismantled");
        }
        else
        {
            Debuger.LogError("MassItem RefreshStateView() No Find Correct State Type");
        }
    }

    protected override void ResetState()
    {
        // RefreshView runs again on each matching push, so every widget the overrides may change
        // or hide is restored first. The second avatars are set only when a SecondPlayer exists,
        // so without this reset they would keep the previous report's picture.
        Trans[add_btn].activeSelf = true;
        Trans[add_btn].spriteName = MassConst.AddSprite;

        Trans[second_spr].spriteName = MassConst.DefaultAvatar;

        Trans[cntr_opp].activeSelf = true;
        Trans[opp_second_spr].spriteName = MassConst.DefaultAvatar;
        Trans[opp_second_spr_frame].activeSelf = true;

        base.ResetState();
    }

    protected override void RefreshOwnView(MassHeadVO OwnVO)
    {
        // MassAttack and MarchAttack both open the detail window and differ only in the button
        // sprite. MassDefend sends the help coordinate, and any other state hides the button.
        if (mMarchState == MassMarchStateEnum.MassAttack)
        {
            Trans[add_btn].activeSelf = true;
            Trans[add_btn].spriteName = MassConst.AddSprite;
            Trans[add_btn].onClick = OnMassDetailClick;
        }
        else if (mMarchState == MassMarchStateEnum.MarchAttack)
        {
            Trans[add_btn].activeSelf = true;
            Trans[add_btn].spriteName = MassConst.NoSprite;
            Trans[add_btn].onClick = OnMassDetailClick;
        }
        else if (mMarchState == MassMarchStateEnum.MassDefend)
        {
            Trans[add_btn].activeSelf = true;
            Trans[add_btn].spriteName = MassConst.AddSprite;
            Trans[add_btn].onClick = OnHelpClick;
        }
        else
        {
            Trans[add_btn].activeSelf = false;
        }

        base.RefreshOwnView(OwnVO);

        if (OwnVO.SecondPlayer != null)
        {
            PlayerImagePB imageData = TableDataMgr.GetTable<PlayerImageTable>().GetData(OwnVO.SecondPlayer.icon);
            // A missing image entry logs and returns, which also leaves the person count label
            // below unchanged for this refresh.
            if (imageData == null)
            {
                Debuger.LogError("MassComItem No Find iconData {0}", OwnVO.SecondPlayer.icon);
                return;
            }
            Trans[second_spr].spriteName = imageData.Icon;
        }
        // The count is prefixed with x, e.g. a PersonAmt of 3 gives x3.
        Trans[per_lbl].text = "x"+OwnVO.PersonAmt.ToString();
    }

    protected override void RefreshEnemyView(MassHeadVO EnemyVO)
    {
        // In both attack states the opponent count and second avatar frame are hidden; ResetState
        // shows them again for the next refresh.
        if (mMarchState == MassMarchStateEnum.MarchAttack || mMarchState == MassMarchStateEnum.MassAttack)
        {
            Trans[cntr_opp].activeSelf = false;
            Trans[opp_second_spr_frame].activeSelf = false;
        }

        base.RefreshEnemyView(EnemyVO);

        if (EnemyVO.SecondPlayer != null)
        {
            PlayerImagePB imageData = TableDataMgr.GetTable<PlayerImageTable>().GetData( EnemyVO.SecondPlayer.icon);
            if (imageData == null)
            {
                Debuger.LogError("MassComItem No Find iconData {0}", EnemyVO.SecondPlayer.icon);
                return;
            }
            Trans[opp_second_spr].spriteName = imageData.Icon;
        }
        Trans[opp_per_lbl].text = "x" + EnemyVO.PersonAmt.ToString();
    }

    protected void RefreshMassMarchState(FightingReport Data)
    {
        mMarchState = MassDataMgr.Instance.GetMassMarchState(Data);
    }

    protected override void OnSecondUpdate(int serverTime)
    {
        // mTimeStamp is the end time inherited from the base item. While it is still ahead, the
        // label shows the difference, e.g. a stamp of 1030 at server time 1000 shows 30.
        if (serverTime > mTimeStamp)
        {
            EndTimer();
            // 集结不移除
            if (mMarchState != MassMarchStateEnum.MassAttack)
			{
                // 行军倒计时结束需要移除ui
                gameObject.transform.gameObject.SetActive(false);
                // Deactivating first fires OnDisable. The id then leaves the shared dictionary so
                // MassWnd no longer removes this row, and the panel relayouts. Unity applies
                // Destroy at the end of the frame.
                MassDataMgr instance = MassDataMgr.Instance;
                if(instance.Dict.ContainsKey(mMassID))
                {
                   instance.Dict.Remove(mMassID);
                }
                AppFacade.Instance.SendNotification("RefreshMassPanel");
                Destroy(transform.gameObject);
			}		
        }
        else
        {
            RefreshTimeLbl(mTimeStamp - serverTime);
        }
    }
}
