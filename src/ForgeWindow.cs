/*
 * Drives a full-screen forge screen with three parts: a strip of equipment-part items, one
 * equipment list per part, and an info panel for the item being forged or ready to collect.
 * InitBand builds the strip and resets the panel to idle. SetForging and SetCollectForge fill the
 * panel in its two states, and UpdateForgeEquipList shows only the list for the chosen part.
 * remainTime is shared between those setters and OnSecond, which counts it down each server second
 * while the window is enabled and refreshes the time and gold-cost labels. Button handlers only
 * send notifications or proxy requests.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class ForgeWindow : UIFullScreen {
    private const string GoBack = "Top/BackButton";
    private const string Close  = "Top/CloseButton";

    private const string forgeScrollWindow = "ForgeItem/ForgeScrollWindow";

    private const string LabelLord = "ForgeItem/belowScrollView/LabelLord";

    private const string ForgeInfo  = "ForgeItem/belowScrollView/ForgeInfo";

    private const string ForgeIcon  = ForgeInfo     +  "/EquipIcon";
    private const string QualityBg  = ForgeIcon     +  "/QualityBg";
    private const string NewArrive  = ForgeIcon     +  "/newArrive";

    private const string EquipName  = ForgeInfo     +  "/EquipName";
    private const string EquipLvl   = ForgeInfo     +  "/EquipLvl";

    private const string ForgeState = ForgeInfo     +  "/ForgeState";
    private const string Timming    = ForgeState    +  "/Timing";
    private const string RemainTime = Timming       +  "/TimingNum";
    private const string CoinNeed   = ForgeInfo     +  "/GoldSpeed/Label";

    private const string PropSpeed  = ForgeInfo     +  "/PropSpeed";
    private const string PropSpeedText = PropSpeed  + "/Label";  
    private const string GoldSpeed  = ForgeInfo     +  "/GoldSpeed";

    private const string BtnCollect = ForgeInfo     + "/BtnCollect";
    private const string BtnCollectLbl = BtnCollect + "/Label";

    private const string BtnStorage = "BtnStorage";
    private const string BtnStorageText = BtnStorage + "/Label";

   

    /// <summary>
    /// The strip component on the ForgeScrollWindow child; OnInit sets it, and InitBand uses it to
    /// fetch items and set the scroll step count.
    /// </summary>
    ForgeScrollWindow fsw;
    /// <summary>
    /// Seconds left in the current forge; OnSecond ticks only while it is above zero, and
    /// SetCollectForge sets it to zero to stop the ticking.
    /// </summary>
    int remainTime = 0;
    int totalTime = 0;

    /// <summary>
    /// Server progress of the current forge; when it is null, the gold speed-up falls back to the
    /// configured time.
    /// </summary>
    SoltaTo.PB.Proto.Progress workProgress;

    /// <summary>
    /// Order matters: OnInit pairs these paths one-to-one, in order, with the non-NONE EquipPartID
    /// values in enum order.
    /// </summary>
    readonly string[] equipScrollWindows = new string[] { 
        "EquipScrollWindow_TouKui",
        "EquipScrollWindow_KaiJia",
        "EquipScrollWindow_XieZi",
        "EquipScrollWindow_WuQi",
        "EquipScrollWindow_ShouTao",
        "EquipScrollWindow_XiangLian"
    };

    Dictionary<EquipPartID, EquipScrollWindow> esws = new Dictionary<EquipPartID, EquipScrollWindow>();
    Dictionary<EquipPartID, string> eswPaths = new Dictionary<EquipPartID, string>();
    /// <summary>
    /// The selected part; NONE makes InitBand pick the first entry of all_id.
    /// </summary>
    EquipPartID equipPart = EquipPartID.NONE;

    /// <summary>
    /// Configuration id given to SetForging, or -1 before that; both speed-up requests send it.
    /// </summary>
    int forgeCfgID = -1;

    protected override void OnInit(){

        Trans.Init(new string[] {

            forgeScrollWindow,
            equipScrollWindows[0],
            equipScrollWindows[1],
            equipScrollWindows[2],
            equipScrollWindows[3],
            equipScrollWindows[4],
            equipScrollWindows[5],

            LabelLord,
            ForgeInfo,
            ForgeIcon,
            QualityBg,
            NewArrive,
            EquipName,
            EquipLvl,

            ForgeState,
            Timming,
            RemainTime,
            CoinNeed,

            PropSpeed,
            GoldSpeed,
            BtnCollect,
            BtnCollectLbl,

            BtnStorage,
            BtnStorageText,
            PropSpeedText
        });

        this.fsw = Trans[forgeScrollWindow].GetComponent<ForgeScrollWindow> ();

        // init esw by name
        int i = 0;
        // Example: the first non-NONE enum value maps to the first path and the sixth to the
        // sixth; this pairing assumes there are no more non-NONE values than paths.
        foreach (object obj in Enum.GetValues(typeof(EquipPartID))) {
            EquipPartID k = (EquipPartID)obj;
            if (k == EquipPartID.NONE) {
                continue;
            }

            EquipScrollWindow esw = Trans[equipScrollWindows[i]].GetComponent<EquipScrollWindow>();
            esws.Add(k, esw);
            eswPaths.Add(k, equipScrollWindows[i]);
            ++i;
        }
        

        this.InitEvent();
    }

    private void InitEvent(){
        // Back and close use the base class handlers; the speed-up, collect and storage buttons go
        // to the handlers below.
        Trans[GoBack].onClick = new EventDelegate.Callback(base.OnBackBtnClick);
        Trans[Close].onClick = new EventDelegate.Callback(base.OnCloseBtnClick);


        Trans[PropSpeed].onClick = this.OnPropSpeedClick;
        Trans[GoldSpeed].onClick = this.OnGoldSpeedClick;
        Trans[BtnCollect].onClick = this.OnBtnCollectClick;

        Trans[BtnStorage].onClick = this.OnBtnStorageClick;

    }

    /// <summary>
    /// Builds the strip first, then sets the labels, then sends a notification asking for the
    /// current forge state to be pushed to this window.
    /// </summary>
    void Start () {
        this.InitBand ();

        this.SetTitleName("Top/NameLabel", "Forge");
        Trans[BtnStorageText].text = UIUtil.XLAT("StorageBin", true, true);
        Trans[PropSpeedText].text  = UIUtil.XLAT("Speedups", true, true);

        AppFacade.Instance.SendNotification("PUSH_FORGEING_ON_FORGEWINDOW");
	}

    /// <summary>
    /// Only stores the part, which takes effect at the next InitBand or list update.
    /// </summary>
    public void SetForgeType(EquipPartID part){
        this.equipPart = part;
    }

    /// <summary>
    /// Creates or reuses one strip item per entry of all_id and sets its part and a level-based
    /// icon. The item whose part equals equipPart is selected, and its index becomes the scroll
    /// step count. Example: if equipPart is the third entry, moveGrid becomes 2.
    /// </summary>
    public void InitBand(){
        int myLvl = Singleton<UserDataMgr>.Instance.Level;

        if (EquipPartID.NONE == this.equipPart){
            this.equipPart = Singleton<EquipDataMgr>.Instance.all_id[0];
        }

        for (int i = 0; i < Singleton<EquipDataMgr>.Instance.all_id.Length; i++) {
            EquipPartID v = Singleton<EquipDataMgr>.Instance.all_id[i];
            ForgeItem obj = this.fsw.GetForgeItem(v.ToString ());
            obj.equipType = v;
            string icon = Singleton<EquipUtl>.Instance.GetForgeItemIconByType(v, myLvl, obj.ForgeIconTran);
            obj.SetForgeInfo(icon);
            if (this.equipPart == v){
                this.fsw.moveGrid = i;
                obj.OnClickSelect ();
            }
        }

        // Resets the panel to idle: the prompt label is shown and the forge info is hidden, which
        // is also how OnBtnCollectClick clears a collected item.
        this.Trans[LabelLord].gameObject.SetActive (true);
        this.Trans[LabelLord].text = UIUtil.XLAT("GoingTobuildEquipmentCan");

        this.Trans[ForgeInfo].gameObject.SetActive(false);
        this.Trans[Timming].gameObject.SetActive(false);
        this.Trans[PropSpeed].gameObject.SetActive(false);
        this.Trans[GoldSpeed].gameObject.SetActive(false);
        this.Trans[BtnCollect].gameObject.SetActive(false);
        
        this.fsw.RePosition();
    }

    /// <summary>
    /// equipPart is stored before the key check, so an unknown part is still remembered even though
    /// no list is updated.
    /// </summary>
    public void UpdateForgeEquipList(EquipPartID type){
        this.equipPart = type;
        if (!esws.ContainsKey(type))
        {
            Debuger.LogError(string.Format("UpdateForgeEquipList esws does NOT have key:{0}", type.ToString()));
            return;
        }

        // The list is filtered by player level and part, and is handed to that part's list only
        // after that list alone has been activated.
        List<EquipVO> forgeItems = Singleton<EquipDataMgr>.Instance.GetForgeItemsList (Singleton<UserDataMgr>.Instance.Level, type);
        this.EnableSingleESW (this.equipPart);
        this.esws[type].InitEquipNum (forgeItems, this.equipPart);
    }

    public void UpdateCurrentForgeEquipList(){
       this.UpdateForgeEquipList (this.equipPart);
    }

    /// <summary>
    /// The panel first shows the configured needTime; with progress, that value is then overwritten
    /// from server time. Example: begin 1000, total 600 and server time 1300 give 300 seconds left.
    /// </summary>
    public void SetForging(int cfgID, Progress progress){
        this.workProgress = progress;

        this.forgeCfgID = cfgID;

        this.Trans[LabelLord].gameObject.SetActive (false);
        this.Trans[NewArrive].gameObject.SetActive(false);


        EquipDataMgr.UpperInfo ret = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId (cfgID);
        this.SetBaseForgingInfo (ret.equipName, ret.equipIcon, ret.equipLvl, ret.equipQuality, ret.needTime);
        // Without progress, remainTime keeps whatever value it already had.
        if (progress != null){

            int now = Singleton<TimeDataMgr>.Instance.ServerTime;
            this.totalTime = progress.total_time;
            this.remainTime = progress.begin_time + progress.total_time - now;

            this.UpdateRemainTime(this.remainTime);

        }
    }

    /// <summary>
    /// Puts the panel in its finished state: the collect button and new badge are shown, and the
    /// timing and speed-up buttons are hidden.
    /// </summary>
    public void SetCollectForge(int cfgID){
        this.Trans[ForgeInfo].gameObject.SetActive (true);
        this.Trans[Timming].gameObject.SetActive(false);
        this.Trans[PropSpeed].gameObject.SetActive(false);
        this.Trans[GoldSpeed].gameObject.SetActive(false);
        this.Trans[BtnCollect].gameObject.SetActive(true);

        // show new arrive
        Trans[NewArrive].gameObject.SetActive(true);

        EquipDataMgr.UpperInfo ret = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId (cfgID);

        this.Trans[LabelLord].gameObject.SetActive(false);
        this.Trans[EquipName].text  = ret.equipName;
        this.Trans[EquipName].color = Singleton<EquipUtl>.Instance.GetQualityColor (ret.equipQuality);
        this.Trans[ForgeIcon].spriteName = ret.equipIcon;
        this.Trans[QualityBg].spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName (ret.equipQuality);
        this.Trans[EquipLvl].text   = Singleton<EquipUtl>.Instance.GetLevelString(ret.equipLvl);

        this.Trans[ForgeState].text = UIUtil.XLAT("ForgeCompleted");
        this.Trans[ForgeState].color = Singleton<EquipUtl>.Instance.greenClr;

        this.Trans[BtnCollectLbl].text = UIUtil.XLAT("Collect");


        // Zero stops OnSecond from overwriting the completed labels.
        this.remainTime = 0;
    }

    private void EnableSingleESW(EquipPartID part){
        if (!eswPaths.ContainsKey(part))
        {
            Debuger.LogError(string.Format("EnableSingleESW does NOT have key:{0}", part.ToString()));
            return;
        }

        // Compares each path with the one mapped to the part, activating just that list and
        // deactivating the other five.
        foreach (string win in equipScrollWindows){
            if (win == eswPaths[part]){
                Trans[win].activeSelf = true;
            } else {
                Trans[win].activeSelf = false;
            }
        }
    }

    private void SetBaseForgingInfo(string title, string icon, int lvl, int quality, int needtime){
        this.Trans[ForgeInfo].gameObject.SetActive (true);
        this.Trans[Timming].gameObject.SetActive(true);
        this.Trans[PropSpeed].gameObject.SetActive(true);
        this.Trans[GoldSpeed].gameObject.SetActive(true);
        this.Trans[BtnCollect].gameObject.SetActive(false);

        this.Trans[EquipName].text  = title;
        this.Trans[EquipName].color = Singleton<EquipUtl>.Instance.GetQualityColor (quality);
        this.Trans[ForgeIcon].spriteName = icon;
        this.Trans[QualityBg].spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName (quality);
        this.Trans[EquipLvl].text   = Singleton<EquipUtl>.Instance.GetLevelString(lvl);

        this.Trans[ForgeState].text = UIUtil.XLAT("IsForging");
        this.Trans[ForgeState].color = Singleton<EquipUtl>.Instance.goldClr;

        this.UpdateRemainTime(needtime);
    }

    /// <summary>
    /// Negative times, as for a forge already past its end, are clamped to zero before formatting.
    /// The gold cost is the helper's conversion of those seconds, rounded up to a whole number.
    /// </summary>
    private void UpdateRemainTime(int time){
        time = Mathf.Max(0, time);
        this.Trans[RemainTime].text = DataUtil.SecondsFormat(time);
        this.Trans[CoinNeed].text   = Mathf.Ceil(Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(time)).ToString();
    }

    private void OnPropSpeedClick(){
        // Sends the configuration id and the possibly null progress together.
        AppFacade.Instance.SendNotification<int, Progress>("PROP_ACC_FORGE_EQUIP", forgeCfgID, this.workProgress);
    }

    private void OnGoldSpeedClick(){
        int now = Singleton<TimeDataMgr>.Instance.ServerTime;

        // Recomputed from server time at click time instead of using the ticking counter;
        // without workProgress the configured needTime is used, as the countdown label shows.
        int goldTime = this.workProgress != null
            ? this.workProgress.begin_time + this.workProgress.total_time - now
            : Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(this.forgeCfgID).needTime;
        // The array holds the time first and the configuration id second; the time is not clamped
        // here, so it can be negative once the forge has ended.
        int[] data = new int[] { goldTime, this.forgeCfgID };
        AppFacade.Instance.SendNotification<int[]> ("GOLD_FINISH_FORGE_EQUIP", data);
    }

    private void OnBtnCollectClick(){
        // Sends the data manager's collectable list, clears the server push, then rebuilds the
        // strip, which also hides the info panel.
        BaseProxy<EquipProxy>.Instance.SendCollectEquipReq(Singleton<EquipDataMgr>.Instance.collectableEquip);
        Singleton<EquipDataMgr>.Instance.ClearSvrPush();
        this.InitBand ();
    }

    private void OnBtnStorageClick(){
        AppFacade.Instance.SendNotification ("OPEN_STOREHOUSE_WINDOW");
    }

    private void CloseWindow(){
        Singleton<UIMgr>.Instance.PopUI (this);
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means the countdown runs only while the
    /// window is enabled.
    /// </summary>
    protected override void OnEnable() {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnSecond;
    }

    protected override void OnDisable() {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnSecond;
    }

    private void OnSecond(int serverTime) {
        if (this.remainTime <= 0)
        {
            return;
        }
        
        // The current value is shown before decrementing, so a value of 3 displays 3, 2 and 1 on
        // successive seconds and then stops.
        this.UpdateRemainTime(this.remainTime);
        this.remainTime -= 1;

    }

}
