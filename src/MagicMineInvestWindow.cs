/*
 * Full-screen window for an activated magic mine. The top area shows remaining power as a
 * countdown, current total production, times robbed and a garrison return tip, and a scrolling
 * table lists the investors. The mediator feeds it through UpdateInfoView, StartTimer, EndTimer
 * and RefreshListView, and listens for the msg_invest and PreClose broadcasts. Investor rows are
 * cloned from a template and kept in itemLst for reuse across refreshes. The local player's row
 * also fills a single detail panel whose visibility follows ShowDetaiItem and HideDetailItem, and
 * the window closes itself when the countdown ends.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class MagicMineInvestWindow : UIFullScreen {
    // 基础信息
    private const string remain_power_desc_lbl = "top/basicInfoSpr/containerRemainPower/descLbl";
    private const string remain_power_lbl = "top/basicInfoSpr/containerRemainPower/valLbl";

    private const string remain_income_desc_lbl = "top/basicInfoSpr/containerRemainIncome/descLbl";
    private const string remain_income_lbl = "top/basicInfoSpr/containerRemainIncome/valLbl";

    private const string plunder_desc_lbl = "top/basicInfoSpr/containerPlundered/descLbl";
    private const string plunder_lbl = "top/basicInfoSpr/containerPlundered/valLbl";

    private const string build_spr = "top/basicInfoSpr/buildFrameSpr/avatarSpr";
    private const string state_lbl = "top/basicInfoSpr/buildFrameSpr/stateLbl";

    private const string tip_lbl = "top/containerTip/lbl";
    private const string invest_btn_lbl = "investBtn/lbl";

    private const string main_title_lbl = "top/nameLbl";

    // 列表
    private const string scroll_view = "scrollview";
    private const string table = "scrollview/table";
  
    private const string investor_item = "scrollview/table/itemMember";
    private const string detail_item = "scrollview/table/itemDetail";

    private const string back_btn = "top/backBtn";
    private const string close_btn = "top/closeBtn";
    private const string title_lbl = "top/basicInfoSpr/buildFrameSpr/titleSpr/lbl";
    private const string activate_lbl = "top/basicInfoSpr/buildFrameSpr/titleSpr/lbl";

    private const string invest_btn = "investBtn";
    private const string union_name_title_lbl = "top/basicInfoSpr/containerTop/lbl";

    /// <summary>
    /// Countdown state, updated in place by TimeDataMgr through ref calls.
    /// </summary>
    TimeInfo timerInfo = new TimeInfo();

    /// <summary>
    /// Cloned investor rows, reused in order on later refreshes.
    /// </summary>
    List<ItemInvestorView> itemLst = new List<ItemInvestorView>();

    /// <summary>
    /// Created lazily by GetDetailViewItem so that the detail view's Init runs only once.
    /// </summary>
    private ItemInvestDetailView itemDetailViewScript;

    /// <summary>
    /// Tracks whether OnTimer is subscribed, so EndTimer unsubscribes only after a StartTimer.
    /// </summary>
    private bool bStartTimer = false;

    public const string msg_invest = "msg_invest";

    protected override void OnInit() {
        Trans.Init(new string[] {
            // 基础属性
            remain_power_desc_lbl,
            remain_power_lbl,
            remain_income_desc_lbl,
            remain_income_lbl,
            plunder_desc_lbl,
            plunder_lbl,
            build_spr,
            state_lbl,
            tip_lbl,
            invest_btn_lbl,

            invest_btn,

            // 列表
            scroll_view,
            table,

            back_btn,
            close_btn,

            detail_item,

            union_name_title_lbl
        });

        InitEvent();

    }

    void Start() {
        InitUnionTitle();

        Trans[title_lbl].text = UIUtil.XLAT("Activated");
        Trans[remain_power_desc_lbl].text = UIUtil.XLAT("RemainPower");
        Trans[plunder_desc_lbl].text = UIUtil.XLAT("BeRobbed");
        Trans[remain_income_desc_lbl].text = UIUtil.XLAT("CurTotalProduction");
        Trans[title_lbl].text = UIUtil.XLAT("FunctionalityBuilding");
        Trans[main_title_lbl].text = UIUtil.XLAT("UnionMine");
        Trans[invest_btn_lbl].text = UIUtil.XLAT("Button24");
    }

    private void InitUnionTitle() {
        // Looks up the union building by the data manager's BuildID. For example, union "Wolves"
        // and a name that translates to "Magic Mine" give "[Wolves]Magic Mine".
        var entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(Singleton<MagicMineDataMgr>.Instance.BuildID);
        var unionName = entity.EntityVO.PlayerInfo.union_name;
        Trans[union_name_title_lbl].text = "[" + unionName + "]" + UIUtil.XLAT(entity.EntityVO.WorldProp.Name);
    }

    void InitEvent() {
        Trans[back_btn].onClick = OnBackBtnClick;
        Trans[close_btn].onClick = OnCloseBtnClick;

        Trans[invest_btn].onClick = () => {
            // The mediator listens for msg_invest to open the resource selection window.
            Broadcast(msg_invest);
        };
    }

    public void UpdateInfoView(ReadInvestSurveyResp data) {
        // RobFormat receives the current and maximum rob counts as its two arguments.
        Trans[plunder_lbl].text = string.Format(UIUtil.XLAT("RobFormat"), data.be_rob_times.num, data.be_rob_times.max);
        Trans[remain_income_lbl].text = DataUtil.NumberFormatShort(data.cur_return_num);
        Trans[state_lbl].text = UIUtil.XLAT("Activated");

        // 驻扎返利
        float fReturnRate = Singleton<MagicMineDataMgr>.Instance.GarrisionReturnRate / DefaultConstantsValue.tenThousand;
        Trans[tip_lbl].text = string.Format(UIUtil.XLAT("GarrisonTip"), GetBBCode(fReturnRate));
    }

    string GetBBCode(float fReturnRate) {
        // The P specifier multiplies by 100, so 0.15 renders as a percent such as 15.00%. The
        // value is wrapped in a color tag that [-] closes.
        return string.Format("[30D78B]{0:P}[-]", fReturnRate);
    }

    // 刷新倒计时时间
    void SetRemainTime(int seconds) {
        Trans[remain_power_lbl].text = DataUtil.SecondsFormat(seconds);
    }

    void OnTimer(TimeDataMgr.TimerProgress func) {
        // The handler passes a progress function that refreshes timerInfo by reference before its
        // end flag is read.
        func(ref timerInfo);
        if (timerInfo.IsTimeEnd) {
            // When the countdown ends, the window closes through the same path as the close
            // button.
            OnCloseBtnClick();
        } else {
            SetRemainTime(timerInfo.RemainTime);
        }
    }

    public void StartTimer(Progress progress) {
        bStartTimer = true;
        timerInfo.SetTime(progress);
        // Computes the first remaining time at once, so the label shows a value before the first
        // timer event arrives.
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timerInfo);
        SetRemainTime(timerInfo.RemainTime);
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        // A time that has already expired closes the window right after subscribing.
        if (timerInfo.IsTimeEnd) {
            OnCloseBtnClick();
        }
    }

    public void EndTimer() {
        if (bStartTimer) {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
            bStartTimer = false;
        }
    }

    public void RefreshListView(InvestorListResp data) {
        // The detail panel starts hidden on each refresh, and a row's arrow button reopens it.
        Trans[detail_item].activeSelf = false;

        int count = itemLst.Count;

        for (int i = 0; i < data.investors.Count; ++i) {
            // Reuses existing rows by index and clones the template for any extra investors. For
            // example, with 3 rows and 5 investors, rows 0 to 2 are refreshed and two clones are
            // added. With 5 rows and 2 investors, rows 4, 3 and 2 are hidden by the loop below.
            if ((i + 1) <= count) {
                var script = itemLst[i];
                script.gameObject.SetActive(true);
                script.Refresh(data.investors[i]);
            } else {
                //Create Item
                UnityEngine.GameObject itemGO = UnityEngine.Object.Instantiate(Trans[investor_item].gameObject);               
                ComUtil.AttachIdentity(Trans[table].transform, itemGO.transform);
                itemGO.SetActive(true);

                ItemInvestorView script = itemGO.GetComponent<ItemInvestorView>();
                script.Init(data.investors[i]);

                itemLst.Add(script);
            }

            // Called for every investor, but only the local player's entry fills the detail view.
            RefreshDetailItem(data.investors[i]);
        }

        //隐藏剩余
        if (count > data.investors.Count) {
            for (int i = count - 1; i >= data.investors.Count; --i) {
                itemLst[i].gameObject.SetActive(false);
            }
        }

        // Table layout and scroll position are reset after the rows change, the same steps used
        // when the detail panel toggles.
        Trans[table].table.Reposition();
        Trans[scroll_view].scrollView.ResetPosition();
    }

    ItemInvestDetailView GetDetailViewItem() {
        if (null == itemDetailViewScript) {
            // The component is fetched from the detail path and initialized only on first use.
            itemDetailViewScript = Trans[detail_item].GetComponent<ItemInvestDetailView>();
            itemDetailViewScript.Init();
        }
        return itemDetailViewScript;
    }

    void RefreshDetailItem(InvestorInfo info) {
        if (Singleton<MagicMineDataMgr>.Instance.IsSelf(info.owner.id)) {
            var script = GetDetailViewItem();
            script.SetInvestView(info.base_items);
            script.SetReturnView(info.result_items);
        }
    }

    public void ShowDetaiItem() {
        Trans[detail_item].activeSelf = true;
        Repositoin();
    }

    public void HideDetailItem() {
        Trans[detail_item].activeSelf = false;
        Repositoin();
    }

    void Repositoin() {
        Trans[table].table.Reposition();
        Trans[scroll_view].scrollView.ResetPosition();
    }
   
    public override void OnPreClose() {
        EndTimer();

        itemLst.Clear();

        // The mediator's PreClose handler removes its listeners and clears its View reference.
        Broadcast(PreClose);

    }
}
