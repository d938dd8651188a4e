/*
 * Popup for one mass (rally) against an enemy castle: a header with enemy name, position, progress
 * bar and countdown; the soldier totals; a table of MassDetailItem rows followed by a join row;
 * and a bottom button for the launcher. RefreshView stores the MassInfoVO, starts the per-second
 * timer and fills the header, then loads the detail-item prefab asynchronously. Only when that
 * load completes are the rows built, the bottom button wired, the shared detail panel created,
 * sort indices recorded and the table laid out. Global events link it to the rows and the server:
 * Show and Hide move the single detail panel, MassFightPushMsg refreshes or closes the window, and
 * ClickJoinMassMsg validates a join request and forwards it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class MassDetailWnd : UIPopup
{
    public const string enemy_name_lbl = "top/containerInfo/nameLbl";
    public const string pos_lbl = "top/containerInfo/posLbl";
    public const string progress_bar = "top/containerInfo/LoadingBar";
    public const string time_lbl = "top/containerInfo/LoadingBar/lbl";
    public const string soldier_lbl = "top/containerRibbon/descLbl";
    public const string soldier_val_lbl = "top/containerRibbon/amtLbl";
    public const string item_path = "scrollview/itemMass";
    public const string join_item_path = "scrollview/itemJoin";
    public const string table = "scrollview/table";
    public const string scrollview = "scrollview";
    public const string closeBtn = "top/closeBtn";
    public const string backBtn = "top/backBtn";
    public const string btn = "containerBottom/btn";
    public const string btn_lbl = "containerBottom/btn/lbl";
    public const string title_lbl = "top/containerInfo/titleBgSpr/lbl";
    public const string main_title_lbl = "top/nameLbl";

    private MassInfoVO mVO;

    TimeInfo mTimeInfo = new TimeInfo();

    /// <summary>
    /// Single expanded-detail panel shared by all rows. It is created once under the table and
    /// moved next to whichever row is opened.
    /// </summary>
    DetailItem mDetailItem;

    bool mIsTimerRun;

    /// <summary>
    /// Join row, created once and moved to the end of the table on every refresh.
    /// </summary>
    GameObject mJoinItemGO;

    /// <summary>
    /// Pool of rows reused by index across refreshes. Extra rows are hidden, not destroyed.
    /// </summary>
    List<MassDetailItem> lstItem = new List<MassDetailItem>();


    protected override void OnInit()
    {
        Trans.Init();
        InitEvent();
    }


    void Start()
    {
        InitView();
    }

    void InitView()
    {
        Trans[main_title_lbl].text = UIUtil.XLAT("Mass");
    }

    void OnBackBtnClick()
    {
        // Back pops only this window; close returns to the main window through a notification.
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    void OnCloseBtnClick()
    {
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }

    bool IsMarching()
    {
        if (mVO.MarchState == MassMarchStateEnum.MarchAttack)
            return true;

        return false;
    }

    bool IsJoinMass()
    {
        int UserID = Singleton<UserDataMgr>.Instance.UserID;
        int ListCount = mVO.TroopLst.Count;
        for (int i = 0; i < ListCount; i++)
        {
            if (UserID == mVO.TroopLst[i].pinfo.id)
                return true;
        }
        return false;
    }

    bool IsSelfLauncher()
    {
        if (mVO.LauncherID == Singleton<UserDataMgr>.Instance.UserID)
            return true;

        return false;
    }

    bool IsReachMassPerLimit()
    {
        // The member count is the number of troops in TroopLst, so reaching the limit exactly
        // already counts as full.
        if (CalMassPerAmt() >= mVO.MassPerLimit)
            return true;

        return false;
    }

    void RefreshBottomBtn()
    {
        // Only the launcher sees the bottom button. Marching shows recall, and rallying shows
        // disband, which is sent without confirmation.
        if (mVO.LauncherID == Singleton<UserDataMgr>.Instance.UserID)
        {
            Trans[btn].activeSelf = true;

            //# 行军中
            if (mVO.MarchState == MassMarchStateEnum.MarchAttack)
            {
                MassDataMgr Inst = Singleton<MassDataMgr>.Instance;

                // With no recall items, the label adds the gold price. Example: price 100 and gold
                // 80 show only a message box; gold 100 or more shows a confirm that sends the
                // recall request.
                if (Inst.MassRecallItemCount == 0)
                {
                    Trans[btn_lbl].text = UIUtil.XLAT("MassRecall") + "\n" + Inst.MassRecallItemPrice.ToString() + UIUtil.XLAT("ItemName5");
                    int MyGold = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);

                    if (Inst.MassRecallItemPrice > MyGold)
                    {
                        Trans[btn].onClick = () =>
                        {
                            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("AltarText10"), MsgBoxType.MBBT_OKCANCEL);
                        };
                    }
                    else
                    {
                        Trans[btn].onClick = () =>
                        {
                            Singleton<UIMgr>.Instance.MsgBox(string.Format(UIUtil.XLAT("RecallDesc1"), Inst.MassRecallItemPrice), MsgBoxType.MBBT_OKCANCEL).OnConfirm(() =>
                            {
                                BaseProxy<MassProxy>.Instance.SendRecallMassReq(mVO.MassID);
                            });
                        };
                    }
                }
                else
                {
                    Trans[btn_lbl].text = UIUtil.XLAT("MassRecall");
                    Trans[btn].onClick = () =>
                    {
                        Singleton<UIMgr>.Instance.MsgBox("RecallDesc2", MsgBoxType.MBBT_OKCANCEL).OnConfirm(() =>
                        {
                            BaseProxy<MassProxy>.Instance.SendRecallMassReq(mVO.MassID);
                        });
                    };
                }
            }
            //# 集结中
            else if (mVO.MarchState == MassMarchStateEnum.MassAttack)
            {
                Trans[btn_lbl].text = UIUtil.XLAT("Disbanded");
                Trans[btn].onClick = () =>
                {
                    BaseProxy<MassProxy>.Instance.SendDisbandMassReq(mVO.MassID);
                };
            }
        }
        else
        {
            Trans[btn].activeSelf = false;
        }

    }

    protected override void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("ShowMassDetailItem", OnShowItemMsg);
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("HideMassDetailItem", OnHideItemMsg);
        Singleton<GlobalEventMgr>.Instance.AddListener("ClickJoinMassMsg", OnJoinMassMsg);
        Singleton<GlobalEventMgr>.Instance.AddListener<FightingReport>("MassFightPushMsg", HandlePush);
    }

    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("ShowMassDetailItem", OnShowItemMsg);
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("HideMassDetailItem", OnHideItemMsg);
        Singleton<GlobalEventMgr>.Instance.RemoveListener("ClickJoinMassMsg", OnJoinMassMsg);
        Singleton<GlobalEventMgr>.Instance.RemoveListener<FightingReport>("MassFightPushMsg", HandlePush);
    }

    void HandlePush(FightingReport Data)
    {
        MassDataMgr Inst = Singleton<MassDataMgr>.Instance;

        // Pushes for other masses or non-mass actions are ignored. A removal closes the window.
        // Anything else rebuilds the VO and runs the full refresh, which restarts the timer and
        // reloads the prefab.
        if (Data.id == mVO.MassID && Inst.IsMassBehavior(Data.action_type))
        {
            if (Inst.IsRemove(Data))
            {
                OnBackBtnClick();
            }
            else
            {
                MassInfoVO vo = Inst.CreateMassInfoVO(Data);
                RefreshView(vo);
            }
        }
    }

    void OnJoinMassMsg()
    {
        // Checks run in order and the first failure shows a toast: launcher, member limit,
        // marching, already joined.
        if (IsSelfLauncher())
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("RepeatJoinWarn"));
            return;
        }

        if (IsReachMassPerLimit())
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("MemberAmtLimit"));
            return;
        }

        if (IsMarching())
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("MarchForbidden"));
            return;
        }

        if (IsJoinMass())
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("RepeatJoinWarn"));
            return;
        }
        JoinMassVO vo = new JoinMassVO();

        int MassSoldierAmt = CalMassSoldierAmt();
        // Soldier capacity left for the joiner. Example: MassSoldierLimit 5000 and a current total
        // of 3200 give MaxSoldierAmt 1800.
        int IdleSoldierAmt = mVO.MassSoldierLimit - MassSoldierAmt;
        vo.MaxSoldierAmt = IdleSoldierAmt;
        vo.MassID = mVO.MassID;
        vo.EnemyCastleID = mVO.EnemyCastleID;
        AppFacade.Instance.SendNotification("JionMassSelectSoldiers", vo);
    }

    void ExecResLoad()
    {
        // Runs on every RefreshView. Row building waits for this callback.
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/UI/Panel/WorldMap/Item Detail", OnLoadComplete, LoadType.Resources);
    }

    void OnLoadComplete(AssetResource asset)
    {
        if (asset == null || asset.resObj == null)
        {
            Debuger.LogError("MassDetail ResLoad Error Path => " + (asset != null ? asset.path : string.Empty));
            return;
        }

        // Rows are built before the detail panel is attached, so the panel joins the table after
        // them. RecordSort runs after both, so Sort matches the final child order, including the
        // local user's row moved to the front.
        RefreshItemLst();
        RefreshBottomBtn();

        CreateDetailItem(asset.resObj);
        RecordSort();
        Reposition();
    }

    void CreateDetailItem(UnityEngine.Object assetObj)
    {
        if (null == mDetailItem)
        {
            GameObject DetailItem = Instantiate(assetObj) as GameObject;
            ComUtil.Attach(Trans[table].transform, DetailItem.transform);

            mDetailItem = ComUtil.GetSafeComponent<DetailItem>(DetailItem);
        }

        // Hidden after every load, so a refresh closes any open detail.
        mDetailItem.gameObject.SetActive(false);
    }

    void OnShowItemMsg(TroopVO VO)
    {
        mDetailItem.gameObject.SetActive(true);
        mDetailItem.RefreshView(VO.ID);
        // Puts the panel directly after the clicked row. For example, a row with Sort 2 gets the
        // panel at index 3.
        mDetailItem.transform.SetSiblingIndex(VO.Sort + 1);
        Reposition();
    }

    void OnHideItemMsg(TroopVO VO)
    {
        mDetailItem.gameObject.SetActive(false);
        Reposition();
    }

    void StartTimer()
    {
        // Clearing first keeps repeated RefreshView calls from stacking handlers.
        EndTimer();

        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnUpdateEvent;

        mIsTimerRun = true;
    }

    public   void EndTimer()
    {
        if (mIsTimerRun)
            Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnUpdateEvent;

        mIsTimerRun = false;
    }

    void OnUpdateEvent(int serverTimeStamp)
    {
        // Once TimeStamp has passed, a rally only stops the timer and a march closes the window.
        // Neither branch updates the labels.
        if (serverTimeStamp > mVO.TimeStamp)
        {
            if (mVO.MarchState == MassMarchStateEnum.MassAttack)
            {
                EndTimer();
            }
            else if (mVO.MarchState == MassMarchStateEnum.MarchAttack)
            {
                OnBackBtnClick();
            }
            else
            {
                Debuger.LogError("MassDetailWnd OnUpdateEvent Step Error {0}", mVO.MarchState);
            }
            return;
        }

        RefreshProgress();
        // Overwrites the label set by RefreshProgress with the time left until TimeStamp. Example:
        // TimeStamp 1200 and now 1150 give 50 seconds.
        Trans[time_lbl].text = DataUtil.SecondsFormat(mVO.TimeStamp - serverTimeStamp);
    }


    public override void OnPreClose()
    {
        // The mediator listens for this broadcast to stop the timer and clean up map state.
        Broadcast("PreClose");
    }

    public void RefreshView(MassInfoVO VO)
    {
        mVO = VO;

        StartTimer();

        Trans[enemy_name_lbl].text = VO.EnemyName;
        Trans[pos_lbl].text = string.Format("X:{0} Y:{1}", mVO.Pos.x, mVO.Pos.y);
        Trans[soldier_lbl].text = UIUtil.XLAT("NumberOfSoldiers");

        ExecResLoad();
        RefreshTitle();
        RefreshProgress();
        RefreshSoldierAmt();
    }

    void RefreshProgress()
    {
        Progress info = mVO.ProgressInfo;
        // Fraction elapsed is (now - begin_time) / total_time. Example: begin 1000, total 300, now
        // 1150 give 0.5, and the label shows 1000 + 300 - 1150 = 150 seconds.
        Trans[progress_bar].progressBarValue = (float)(Singleton<TimeDataMgr>.Instance.ServerTime - info.begin_time) / (float)info.total_time;
        Trans[time_lbl].text = DataUtil.SecondsFormat(info.begin_time + info.total_time - Singleton<TimeDataMgr>.Instance.ServerTime);
    }

    void RefreshSoldierAmt()
    {
        Trans[soldier_val_lbl].text = string.Format("{0}/{1}", CalMassSoldierAmt(), mVO.MassSoldierLimit);
    }

    void RefreshTitle()
    {
        if (mVO.MarchState == MassMarchStateEnum.MarchAttack) //# 行军中
        {
            Trans[title_lbl].text = UIUtil.XLAT("Xingjunzhong") + string.Format("({0}/{1})", CalMassPerAmt(), mVO.MassPerLimit);
        }
        else if (mVO.MarchState == MassMarchStateEnum.MassAttack) //# 集结中
        {
            Trans[title_lbl].text = UIUtil.XLAT("Jijiezhong") + string.Format("({0}/{1})", CalMassPerAmt(), mVO.MassPerLimit);
        }
        else
        {
            Debuger.LogError("MassDetailWnd RefreshTitle() March State Is Error!{0}", mVO.MarchState);
        }
    }

    void RefreshItemLst()
    {
        // SoldierDataMgr is updated with the troop list before the rows are refreshed.
        Singleton<SoldierDataMgr>.Instance.UpdateDict(mVO.TroopLst);
        int DataListCount = mVO.TroopLst.Count;
        for (int i = 0; i < DataListCount; i++)
        {
            int ListCount = lstItem.Count;
            // Row i reuses a pooled item if one exists. Otherwise the template at item_path is
            // cloned, added to the pool and attached under the table.
            if (i < ListCount)
            {
                MassDetailVO VO = CreateMassDetailVO(mVO.TroopLst[i]);
                MassDetailItem Item = lstItem[i];
                Item.gameObject.SetActive(true);
                Item.RefreshView(VO);
                FirstPrioritySelf(mVO.TroopLst[i], Item.transform.gameObject);
            }
            else
            {
                GameObject ItemObj = GameObject.Instantiate(Trans[item_path].gameObject);
                ItemObj.SetActive(true);
                MassDetailVO VO = CreateMassDetailVO(mVO.TroopLst[i]);
                MassDetailItem Item = ComUtil.GetSafeComponent<MassDetailItem>(ItemObj);
                lstItem.Add(Item);
                Item.RefreshView(VO);
                ComUtil.AttachIdentity(Trans[table].transform, ItemObj.transform);

                FirstPrioritySelf(mVO.TroopLst[i], ItemObj);
            }
        }

        int RealListCount = mVO.TroopLst.Count;
        int LastListCount = lstItem.Count;

        if (LastListCount > RealListCount)
        {
            // Pooled rows past the current troop count are hidden, so a later larger list can show
            // them again.
            for (int i = LastListCount - 1; i >= RealListCount; i--)
            {
                MassDetailItem Item = lstItem[i];
                Item.gameObject.SetActive(false);
            }
        }

        if (null == mJoinItemGO)
        {
            mJoinItemGO = GameObject.Instantiate(Trans[join_item_path].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, mJoinItemGO.transform);
            mJoinItemGO.SetActive(true);
        }

        // Keeps the join row last even when new rows were appended after it.
        mJoinItemGO.transform.SetAsLastSibling();
    }

    void FirstPrioritySelf(TroopInfo Info, GameObject GO)
    {
        // The local user's row moves to the front of the table.
        if (Info.pinfo.id == Singleton<UserDataMgr>.Instance.UserID)
            GO.transform.SetAsFirstSibling();
    }

    void RecordSort()
    {
        List<Transform> TransList = Trans[table].table.GetChildList();
        for (int i = 0, max = TransList.Count; i < max; i++)
        {
            // Children without MassDetailItem, such as the detail panel and the join row, are
            // skipped but still take an index, so Sort is the raw child index.
            MassDetailItem item = TransList[i].GetComponent<MassDetailItem>();

            if (item)
                item.Sort = i;
        }
    }

    int CalMassPerAmt()
    {
        // One troop per member.
        return mVO.TroopLst.Count;
    }

    int CalMassSoldierAmt()
    {
        // Adds num over every soldier entry of every troop. Example: troops with [100, 200] and
        // [50] give 350.
        int res = 0;

        for (int i = 0; i < mVO.TroopLst.Count; i++)
        {
            List<SoldierInfo> lst = mVO.TroopLst[i].soldiers;
            for (int j = 0; j < lst.Count; j++)
            {
                SoldierInfo data = lst[j];
                res = res + data.num;
            }
        }

        return res;

    }

    void Reposition()
    {
        // Order matters: the table is laid out first, then the scroll view resets against it, then
        // the collider is sized from the result.
        Trans[table].table.Reposition();
        Trans[scrollview].scrollView.ResetPosition();

        CalBoxCollider();
    }

    MassDetailVO CreateMassDetailVO(TroopInfo Info)
    {
        // Copies the mass-level fields into each row's VO alongside that row's own TroopInfo.
        MassDetailVO VO = new MassDetailVO();
        VO.MassID = mVO.MassID;
        VO.MarchState = mVO.MarchState;
        VO.LauncherID = mVO.LauncherID;
        VO.Info = Info;

        return VO;
    }

    void CalBoxCollider()
    {
        // Bounds are taken relative to the table. The collider is centered half the content height
        // below the table origin and matches its size. For example, content 400 tall gives center
        // y -200 and size y 400.
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(Trans[table].transform, string.Empty);
        BoxCollider BoxCollider = Trans[table].boxcollider;
        BoxCollider.center = new Vector3(0, -bounds.size.y / 2, 0);
        BoxCollider.size = new Vector3(bounds.size.x, bounds.size.y, 1);
    }
}
