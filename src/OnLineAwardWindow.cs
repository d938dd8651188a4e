/*
 * Popup for the online-time reward: it lists the gift items for the player's current gift tier and
 * keeps the claim button in step with a countdown. The countdown state comes from GiftBagDataMgr
 * and is advanced on each TimeDataMgr timer tick. After each tick, the button switches between a
 * greyed countdown view and a claimable view. Pressing the button only broadcasts get_award.
 * UpdateView rebuilds the item list from freshly read timer info.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using System.Collections.Generic;

public class OnLineAwardWindow : UIPopup
{
    const string titleLbl = "bgSpr/titleSpr/titleLbl";
    const string Label = "bgSpr/getBtn/Label";
    const string Grid = "bgSpr/Grid";
    const string getBtn = "bgSpr/getBtn";
    const string residueTimeLbl = "bgSpr/residueTimeLbl";

    OnLineGiftPB OnlineInfo;
    TimeInfo onLineTimeInfo = new TimeInfo();

    public const string get_award = "get_award";

    protected override void OnInit()
    {
        Trans.Init(new string[] { titleLbl, Label, Grid, getBtn, residueTimeLbl });

        InitEvent();

        // Replaces the initial empty TimeInfo with the shared one. GetProgress then brings it up
        // to date before the first button refresh.
        onLineTimeInfo = Singleton<GiftBagDataMgr>.Instance.onLineTimeInfo;

        Singleton<TimeDataMgr>.Instance.GetProgress(ref onLineTimeInfo);
        UpdateBtn();
        // Removed again in OnPreClose, so ticks stop reaching a closed window.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;

        UpdateItem();
        isActifal = true;
    }
    void Start()
    {
        Trans[titleLbl].text = UIUtil.XLAT("OnlineGift", true, true);//在线奖励
    }
    private void InitEvent()
    {
        Trans[getBtn].onClick = OnGetBtn;
    }
    public override void OnPreClose()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        ReleaseToPool();
        isActifal = false;
    }
    private void OnGetBtn()
    {
        Broadcast(get_award);
    }

    #region ViewInteface
    /// <summary>
    /// Applies its button changes only when switching from the countdown state. Because both flags
    /// start true, whichever of the two view methods runs first applies its state.
    /// </summary>
    public void RevealGetBtnView()
    {
        if (not_received)
        {
            not_received = false;
            already_received = true;
            Trans[residueTimeLbl].activeSelf = false;
            Trans[Label].text = UIUtil.XLAT("Receive", true, true);
            UIUtil.SetButtonGray(Trans[getBtn], false);
        }
    }
    public void GrayGetBtnView(int residueTime)
    {
        // The countdown text is refreshed on every tick. The button state below changes only on
        // the switch back from the claimable view.
        Trans[residueTimeLbl].text = string.Format("{0}:{1}", UIUtil.XLAT("CountdownReward", false, false), DataUtil.SecondsFormat(residueTime));

        if (already_received)
        {
            not_received = true;
            already_received = false;
            Trans[residueTimeLbl].activeSelf = true;
            Trans[Label].text = UIUtil.XLAT("Receive", false, true);
            UIUtil.SetButtonGray(Trans[getBtn], true);
        }
    }
    void AddItem(KvField kvField, string prefabsItems)
    {
        var go = Singleton<ResourceMgr>.Instance.LoadObject(prefabsItems, ResourceMgr.PoolType.ui, LoadType.Resources);
        ComUtil.AttachIdentity(Trans[Grid].grid.transform, go.transform);
        ComUtil.GetSafeComponent<OnLineAwardItem>(go).UpdateView(kvField);
    }

    public void UpdateView()
    {
        onLineTimeInfo = Singleton<GiftBagDataMgr>.Instance.onLineTimeInfo;
        ReleaseToPool();
        UpdateItem();
    }
    public void UpdateItem()
    {
        // The table id is the base gift bag id plus the castle-tier offset from GiftRank. A
        // missing row leaves the grid empty.
        OnlineInfo = TableDataMgr.GetTable<OnLineGiftTable>().GetDataById(Singleton<GiftBagDataMgr>.Instance.onLineGiftBagId + GiftRank());
        if (OnlineInfo == null)
        {
            return;
        }
        // At most six gift entries are shown; for example, eight entries in the row give six
        // items.
        int num = OnlineInfo.Gift.Kv.Count >= 6 ? 6 : OnlineInfo.Gift.Kv.Count;
        for (int i = 0; i < num; i++)
        {
            AddItem(OnlineInfo.Gift.Kv[i], "Prefabs/UI/Panel/GiftBag/OnLineAwardItem");
        }
        // Repositioned only after all items are attached, so the grid lays them out together.
        Trans[Grid].grid.Reposition();
    }
    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[Grid].transform, false);
    }
    #endregion ViewInterface
    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // The tick supplies a progress function that advances onLineTimeInfo in place by ref,
        // before the button is refreshed.
        func(ref onLineTimeInfo);
        UpdateBtn();
    }
    void UpdateBtn()
    {
        if (onLineTimeInfo.IsTimeEnd)
        {
            RevealGetBtnView();
        }
        else
        {
            GrayGetBtnView(onLineTimeInfo.RemainTime);
        }
    }

    /// <summary>
    /// Offset for the castle tier: 0 up to level 9, the count of level-9 rows up to level 14, and
    /// both counts beyond that. For example, with 3 and 4 rows, level 15 gives 7.
    /// </summary>
    private int GiftRank()
    {
        List<OnLineGiftPB> infolist = TableDataMgr.GetTable<OnLineGiftTable>().GetDataByLevel(9);//9级城堡得到礼包
        List<OnLineGiftPB> infolist14 = TableDataMgr.GetTable<OnLineGiftTable>().GetDataByLevel(14);
        if (Singleton<UserDataMgr>.Instance.CastleLv <= 9)//9级城堡前
        {
            return 0;
        }
        if (Singleton<UserDataMgr>.Instance.CastleLv <= 14)//14级城堡前
        {
            if (infolist != null)
            {
                return infolist.Count;
            }
            return 0;
        }
        if (infolist != null && infolist14 != null)
        {
            return infolist.Count + infolist14.Count;
        }
        return 0;
    }
    /// <summary>
    /// Static, so it is shared across instances. It is set in OnInit and cleared in OnPreClose.
    /// </summary>
    public static bool isActifal = false;

#region MyRegion
    //一次性得到奖励
    bool already_received = true;
    //等待时间完成
    bool not_received = true;
#endregion MyRegion
}
