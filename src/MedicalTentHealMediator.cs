/*
 * Drives the medical tent healing window. A "yiliao" notification stores the building's ID and
 * level on MedicalTentProxy and sends a query. The query response rebuilds the proxy's
 * DicHurtSoldier from the soldiers in hospital state, then opens the window asynchronously and
 * hooks up its events. Window and global events then change each soldier's SelectNum in that
 * shared dictionary, broadcast the new count and slider ratio per soldier ID, and refresh the
 * view. A heal response or the close button unregisters everything, clears View and returns to the
 * main window.
 */
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

using SoltaTo.PB.Table;

using System.Linq;


using System.Collections.Generic;


using UnityEngine;






/// <summary>
/// View starts out null through base(null) and is assigned only inside the PushUIAsync callback, so
/// handlers that run before the window exists see no View.
/// </summary>
public class MedicalTentHealMediator : BaseMediator<MedicalTentHealMediator, MedicalTentHealWindow>
{
    /// <summary>
    /// Set from the view's change_gold_num event and later passed as the gold cost to the
    /// accelerate-confirm dialog.
    /// </summary>
    private int goldNum = 0;
    /// <summary>
    /// Counts presses of the select button; UpdateSelectState takes it modulo 3 to pick one of
    /// three selection states.
    /// </summary>
    private int selectStateCount = CommonDefine.MINUS_ONE;


    public MedicalTentHealMediator() : base(null)
    {
    }


     /// <summary>
    /// UI事件
    /// </summary>
    private void AddEvent()
    {
        // The implicit bool test on View skips registration when no window is attached.
        if (View)
        {
            View.AddListener("close", OnCloseClick);
            View.AddListener("heal", OnHealClick);
            View.AddListener("select", OnSelectClick);
            View.AddListener("heal_at_once", OnHealAtOnceClick);
            
            View.AddListener<int>("change_gold_num", OnChangeGoldNum);
        }
    }


     /// <summary>
    /// 移除UI事件
    /// </summary>
    private void RemoveViewEvent()
    {
        if (View)
        {
            View.RemoveListener("close", OnCloseClick);
            View.RemoveListener("heal", OnHealClick);
            View.RemoveListener("select", OnSelectClick);
            View.RemoveListener("heal_at_once", OnHealAtOnceClick);
            View.RemoveListener<int>("change_gold_num", OnChangeGoldNum);
        }
    }


    /// <summary>
    /// 注册全局事件(UI建造后注册)
    /// </summary>
    private void RegGlobalEvent()
    {
        // These per-soldier events carry a soldier ID and are registered only once the window
        // exists; RemoveGlobalEvent must drop the same five pairs, or the handlers stay subscribed
        // after View is cleared.
        GlobalEventMgr.Instance.AddListener<int>("increase_heal_num",           OnIncClick);
        GlobalEventMgr.Instance.AddListener<int>("decrease_heal_num",           OnDecClick);
        GlobalEventMgr.Instance.AddListener<int>("fire_hurt_soldier",           OnFireClick);
        GlobalEventMgr.Instance.AddListener<int, float>("medical_tent_slider_change",   OnSliderChange);
        GlobalEventMgr.Instance.AddListener<int, int>("medical_tent_input_submit", OnInputSubmit);
    }



    /// <summary>
    /// 移除全局事件
    /// </summary>
    private void RemoveGlobalEvent()
    {
        GlobalEventMgr.Instance.RemoveListener<int>("increase_heal_num", OnIncClick);
        GlobalEventMgr.Instance.RemoveListener<int>("decrease_heal_num", OnDecClick);
        GlobalEventMgr.Instance.RemoveListener<int>("fire_hurt_soldier", OnFireClick);
        GlobalEventMgr.Instance.RemoveListener<int, float>("medical_tent_slider_change", OnSliderChange);
        GlobalEventMgr.Instance.RemoveListener<int, int>("medical_tent_input_submit", OnInputSubmit);
    }



    /// <summary>
    /// 对应的Notification名
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
       // Each name listed here must have a matching case in HandleNotification, or that
       // notification is received and ignored.
       var notificationNames = new List<string>();
       notificationNames.Add("yiliao");
       notificationNames.Add("query_hurt_soldier_resp");
       notificationNames.Add("heal_hurt_solider_resp");
       notificationNames.Add("fire_hurt_soldier_resp");
       notificationNames.Add("toast_heal_finish");
       return notificationNames;
    }


    /// <summary>
    /// 处理接收到的通知
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
       // Usual order: "yiliao" triggers the query, whose response opens the window; the heal
       // response closes it; the fire response edits a single row.
       switch (notification.Name)
       {
           case "yiliao":
               notification.Receive<CityEntityVO>(HandleMedicalTentWin);
               break;
           case "query_hurt_soldier_resp":
               notification.Receive<MedicalTentVO>(HandleQueryHurtSoldierResp);
               break;
           case "heal_hurt_solider_resp":
               // The heal response carries no payload, so the parameterless Receive overload is
               // used.
               notification.Receive(HandleHealHurtSoldierResp);
               break;
           case "fire_hurt_soldier_resp":
               notification.Receive<MedicalTentFireVO>(HandleFireHurtSoldierResp);
               break;

           case "toast_heal_finish":
               notification.Receive<BuildInfo>(HandleToastHealFinished);
               break;

           default:
               break;
       }
    }


    

    private void HandleToastHealFinished(BuildInfo buildInfo)
    {
        // A toast is shown only for a building in the HARVEST state whose level-table row has
        // BuildType Hospital.
        if ((buildInfo != null) && (buildInfo.build_state == BuildInfo.BuildState.HARVEST))
        {
            // The level-table row is looked up by the building's config_id to confirm it is a
            // hospital.
            BuildLvPB buildLvPB = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);

            if ((buildLvPB != null) && (buildLvPB.BuildType == (int)BuildType.Hospital))
            {
                Singleton<UIMgr>.Instance.Toast(LocalizationMgr.GetLanguage("WoundedText3"));
            }
        }
    }


    /// <summary>
    /// 处理服务器开火站回应
    /// </summary>
    private void HandleFireHurtSoldierResp(MedicalTentFireVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("MedicalTentHealMediator HandleFireHurtSoldierResp() body is null!");
            return;
        }

        if (View)
        {
            // Num is the soldier count left after dismissal; zero or less removes the row from
            // both the window and the shared dictionary.
            if (vo.Num <= 0)
            {
                View.RemoveItem(vo);
                if (BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier.ContainsKey(vo.SoliderID))
                {
                    BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier.Remove(vo.SoliderID);
                }
                else
                {
                    Debuger.LogError("MedicalTentHealMediator RemoveItem() dic no Find soldierID : " + vo.SoliderID);
                }
            }
            else
            {
                // The remaining count becomes the new total, and the selection is clamped to it.
                // Example: SelectNum 30 and a new total of 20 gives SelectNum 20.
                if (BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier.ContainsKey(vo.SoliderID))
                {
                    MedicalTentItemValue mtiv = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier[vo.SoliderID];
                    mtiv.TotolNum = vo.Num;
                    mtiv.SelectNum = (mtiv.SelectNum < vo.Num) ? mtiv.SelectNum : vo.Num;
                    GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_totalnum", vo.SoliderID, mtiv.TotolNum);
                    GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", vo.SoliderID, mtiv.SelectNum);
                    // Num is above zero in this branch, so TotolNum is non-zero and the ratio is
                    // defined.
                    GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", vo.SoliderID, (float)mtiv.SelectNum / (float)mtiv.TotolNum);
                }
                else
                {
                    Debuger.LogError("MedicalTentHealMediator RemoveItem() dic no Find soldierID : " + vo.SoliderID);
                }
            }

            // The view refreshes after either branch so its totals match the edited dictionary.
            View.UpdateView();
        }
    }

    /// <summary>
    /// 处理服务器返回治疗成功通知
    /// </summary>
    private void HandleHealHurtSoldierResp()
    {
        // Events are unregistered and View is cleared only when a window is attached; the sound
        // and the return to the main window happen in both cases.
        if (View)
        {
            CleanRegEvent();
        }

        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.HARVEST_HEAL, null);
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }

    /// <summary>
    /// 处理服务器返回医疗营数据
    /// </summary>
    private void HandleQueryHurtSoldierResp(MedicalTentVO vo)
    {
        if (vo == null)
        {
            return;
        }

        // The dictionary is rebuilt before the window is requested, so everything in the load
        // callback works on the new data.
        UpdateHurtSoldierDic(vo.listSoldierInfo);

        // Inside the callback, View must be assigned first because AddEvent and InitWindow use it.
        // InitSelectState runs last, after CreateItems, so its broadcasts and UpdateView come
        // after the rows are built.
        Singleton<UIMgr>.Instance.PushUIAsync<MedicalTentHealWindow>("Prefabs/UI/Panel/MedicalTent/MedicalTent Panel", (p) =>
        {
            View = p;

            AddEvent();
            RegGlobalEvent();

            View.InitWindow(vo);
            View.CreateItems();

            InitSelectState();

        }, UIMgr.Layer.UI);
    }


    private void InitSelectState()
    {
        // Starting at -1 means the increment in ChangeSelectState brings the counter to 0 on the
        // window's first display.
        selectStateCount = -1;

        ChangeSelectState();
    }

    private void ChangeSelectState()
    {
        selectStateCount += 1;

        UpdateSelectState();
    }


    private void UpdateSelectState()
    {
        // The counter keeps growing and the modulo wraps it around. Example: a count of 4 gives 4
        // % 3 = 1.
        int selectType = selectStateCount % 3;//三个状态

        switch ((SelectState)selectType)
        {
            case SelectState.BaseOnRes:
                UpdateToBaseOnResState();
                break;

            case SelectState.Full:
                UpdateToFullState();
                break;

            case SelectState.NoSelect:
                UpdateToNoSelectState();
                break;
        }
    }


    /// <summary>
    /// Funds soldiers greedily in dictionary order (level ascending, type descending) from the
    /// player's current food, wood, iron and silver. Each soldier either gets its full TotolNum or
    /// as many as the scarcest lacking resource allows, and what it uses is deducted before the
    /// next soldier.
    /// </summary>
    private void UpdateToBaseOnResState()
    {
        long restFood   = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Food);
        long restWood   = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Wood);
        long restIron   = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Iron);
        long restSilver = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Silver);

        foreach (var kvp in BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier)
        {
            long needFood   = kvp.Value.HealConFood * kvp.Value.TotolNum;
            long needWood   = kvp.Value.HealConWood * kvp.Value.TotolNum;
            long needIron   = kvp.Value.HealConIron * kvp.Value.TotolNum;
            long needSilver = kvp.Value.HealconSilver * kvp.Value.TotolNum;
            bool isEnoughFood   = restFood >= needFood;
            bool isEnoughWood   = restWood >= needWood;
            bool isEnoughIron   = restIron >= needIron;
            bool isEnoughSilver = restSilver >= needSilver;

            // When all four resources cover healing every wounded soldier of this type, everything
            // is selected and the full cost is subtracted.
            if (isEnoughFood && isEnoughWood && isEnoughIron && isEnoughSilver)
            {
                kvp.Value.SelectNum = kvp.Value.TotolNum;
                GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", kvp.Key, kvp.Value.SelectNum);
                GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", kvp.Key, (float)kvp.Value.SelectNum / (float)kvp.Value.TotolNum);
                restFood    -= needFood;
                restWood    -= needWood;
                restIron    -= needIron;
                restSilver  -= needSilver;
            }
            else
            {
                // long.MaxValue acts as the starting minimum; at least one resource is short in
                // this branch, so it is always replaced. Resources that are enough are left out
                // because a short one already limits heal below TotolNum.
                long heal = long.MaxValue;

                if (!isEnoughFood)
                {
                    // Integer division rounds down. Example: 1000 food at 30 per soldier gives 33,
                    // not 33.3.
                    long tempFood = restFood / kvp.Value.HealConFood;
                    heal = (tempFood < heal) ? tempFood : heal;
                }
                if (!isEnoughWood)
                {
                    long tempWood = restWood / kvp.Value.HealConWood;
                    heal = (tempWood < heal) ? tempWood : heal;
                }
                if (!isEnoughIron)
                {
                    long tempIron = restIron / kvp.Value.HealConIron;
                    heal = (tempIron < heal) ? tempIron : heal;
                }
                if (!isEnoughSilver)
                {
                    long tempSilver = restSilver / kvp.Value.HealconSilver;
                    heal = (tempSilver < heal) ? tempSilver : heal;
                }

                // heal is below TotolNum here, so the cast to int fits. Example: heal 33 at 30
                // food each deducts 990, leaving 10 food for the next soldier.
                kvp.Value.SelectNum = (int)heal;
                restFood    -= heal * kvp.Value.HealConFood;
                restWood    -= heal * kvp.Value.HealConWood;
                restIron    -= heal * kvp.Value.HealConIron;
                restSilver  -= heal * kvp.Value.HealconSilver;

                GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", kvp.Key, kvp.Value.SelectNum);
                GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", kvp.Key, (float)kvp.Value.SelectNum / (float)kvp.Value.TotolNum);
            }
        }

        View.UpdateView();
    }


    /// <summary>
    /// Selects every wounded soldier whatever the current resources are.
    /// </summary>
    private void UpdateToFullState()
    {
        foreach (var kvp in BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier)
        {
            kvp.Value.SelectNum = kvp.Value.TotolNum;
            GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", kvp.Key, kvp.Value.SelectNum);
            GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", kvp.Key, (float)kvp.Value.SelectNum / (float)kvp.Value.TotolNum);
        }

        View.UpdateView();
    }


    /// <summary>
    /// Clears every selection, so each slider is set to 0.
    /// </summary>
    private void UpdateToNoSelectState()
    {
        foreach (var kvp in BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier)
        {
            kvp.Value.SelectNum = 0;
            GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", kvp.Key, kvp.Value.SelectNum);
            GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", kvp.Key, (float)kvp.Value.SelectNum / (float)kvp.Value.TotolNum);
        }

        View.UpdateView();
    }

    /// <summary>
    /// 更新伤兵字典
    /// </summary>
    private void UpdateHurtSoldierDic(List<SoldierInfo> listAllSoldierInfo)
    {
        // Only entries in HOSPITAL state are kept, keyed by the soldier table's ID. If any cure
        // cost lookup fails, the method returns at once, leaving only the entries added so far and
        // skipping the sort. Dictionary.Add throws if two hospital entries map to the same ID.
        BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier.Clear();
        for (int i = 0; i < listAllSoldierInfo.Count; i++)
        {
            if (listAllSoldierInfo[i].soldier_state == SoldierInfo.Soldier_State.HOSPITAL)
            {
                SoldierPB soldierPB = TableDataMgr.GetTable<SoldierTable>().GetData(listAllSoldierInfo[i].cfg_id);

                int needFood = -1;
                int needWood = -1;
                int needIron = -1;
                int needTime = -1;
                if (!BaseProxy<MedicalTentProxy>.Instance.GetCureItemNum(listAllSoldierInfo[i].cfg_id, out needFood, out needWood, out needIron, out needTime))
                {
                    Debuger.LogError("MedicalTentHealMediator UpdateHurtSoldierDic() No Find Correct Cure Con Res!");
                    return;
                }

                MedicalTentItemValue mtiv = new MedicalTentItemValue();

                // A new entry starts fully selected, so SelectNum equals TotolNum until a
                // selection state or user input changes it.
                mtiv.TotolNum = listAllSoldierInfo[i].num;
                mtiv.SelectNum = listAllSoldierInfo[i].num;
                mtiv.Name = LocalizationMgr.GetLanguage(soldierPB.Name);
                mtiv.IconName = soldierPB.Icon;
                mtiv.Lv = soldierPB.Lv;
                mtiv.Type = soldierPB.Type;
                mtiv.HealConFood = needFood;
                mtiv.HealConWood = needWood;
                mtiv.HealConIron = needIron;
                // The fourth out value from GetCureItemNum is stored in HealconSilver, which
                // UpdateToBaseOnResState compares with the Silver balance.
                mtiv.HealconSilver = needTime;
                mtiv.HealConTime = soldierPB.CureConTime;

                BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier.Add(soldierPB.ID, mtiv);
            }
        }

        // The dictionary is replaced by a copy sorted by Lv ascending, then Type descending. The
        // selection loops walk it in that order, which sets which soldiers the resource-based
        // state funds first.
        BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier.OrderBy(data => data.Value.Lv)
                                                                                   .ThenByDescending(data => data.Value.Type)
                                                                                   .ToDictionary(p => p.Key, p => p.Value);
    }



    /// <summary>
    /// 处理完成打开医疗帐篷UI
    /// </summary>
    private void HandleMedicalTentWin(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }

        // The building's server ID and level are stored on the proxy before the query request is
        // sent.
        BaseProxy<MedicalTentProxy>.Instance.BuildID = vo.ServerID;
        BaseProxy<MedicalTentProxy>.Instance.BuildLv = vo.Level;


        BaseProxy<MedicalTentProxy>.Instance.SendQueryHurtSoldierReq();
    }


    // -----------------   事件   ---------------------

    /// <summary>
    /// 清除注册事件
    /// </summary>
    private void CleanRegEvent()
    {
        // Listeners are removed before View is set to null, because RemoveViewEvent only
        // unsubscribes while View is still set.
        RemoveGlobalEvent();
        RemoveViewEvent();
        View = null;
    }


    private void OnChangeGoldNum(int num)
    {
        goldNum = num;
    }

    private void OnFireClick(int soldierID)
    {
        // The fire dialog is opened with the soldier type's whole wounded count as its starting
        // number.
        MedicalTentItemValue mtiv = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier[soldierID];
        MedicalTentFireVO mtfv = new MedicalTentFireVO();
        mtfv.SoliderID = soldierID;
        mtfv.Num = mtiv.TotolNum;
        AppFacade.Instance.SendNotification("show_medical_tent_fire_hurt", mtfv);
    }

    private void OnInputSubmit(int soldierID, int num)
    {
        MedicalTentItemValue mtiv = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier[soldierID];
        // Clamps typed input to the range from 0 to TotolNum. Example: with a total of 80, an
        // input of 120 becomes 80 and -5 becomes 0.
        if (num >= mtiv.TotolNum)
        {
            num = mtiv.TotolNum;
        }
        else if (num <= 0)
        {
            num = 0;
        }

        mtiv.SelectNum = num;

        GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", soldierID, mtiv.SelectNum);
        GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", soldierID, (float)mtiv.SelectNum / (float)mtiv.TotolNum);
        View.UpdateView();
    }

    /// <summary>
    /// 滑动条事件变化
    /// </summary>
    private void OnSliderChange(int soldierID, float sliderValue)
    {
        MedicalTentItemValue mtiv = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier[soldierID];
        // Scales the slider fraction to a count. Example: total 7 at 0.5 is 3.5, and RoundToInt
        // gives 4. No slider event is sent back, because the slider is where the change came from.
        mtiv.SelectNum = Mathf.RoundToInt(mtiv.TotolNum * sliderValue);

        GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", soldierID, mtiv.SelectNum);
        View.UpdateView();
    }

    private void OnIncClick(int soldierID)
    {
        MedicalTentItemValue mtiv = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier[soldierID];
        int mtivSelectNum = mtiv.SelectNum;
        int mtivMaxNum = mtiv.TotolNum;

        // Pressing at the maximum changes nothing and sends no broadcasts.
        if (mtivSelectNum + 1 <= mtivMaxNum)
        {
            mtiv.SelectNum = ++mtivSelectNum;
            GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", soldierID, mtivSelectNum);
            GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", soldierID, (float)mtivSelectNum / (float)mtivMaxNum);
            View.UpdateView();
        }
    }


    private void OnDecClick(int soldierID)
    {
        MedicalTentItemValue mtiv = BaseProxy<MedicalTentProxy>.Instance.DicHurtSoldier[soldierID];
        int mtivSelectNum   = mtiv.SelectNum;
        int mtivMaxNum      = mtiv.TotolNum;

        // Stops at zero, so SelectNum never goes negative here.
        if (mtivSelectNum - 1 >= 0)
        {
            mtiv.SelectNum = --mtivSelectNum;
            GlobalEventMgr.Instance.Broadcast<int, int>("medical_tent_update_num", soldierID, mtivSelectNum);
            GlobalEventMgr.Instance.Broadcast<int, float>("medical_tent_update_slider", soldierID, (float)mtivSelectNum / (float)mtivMaxNum);
            View.UpdateView();
        }
    }

    private void OnHealClick()
    {
        // The server's reply comes back as "heal_hurt_solider_resp", which closes the window.
        BaseProxy<MedicalTentProxy>.Instance.SendHealSoldierReq();
    }


    private void OnHealAtOnceClick()
    {
        // The confirm dialog shows the last gold cost reported by the view and calls the proxy's
        // instant-heal request when accepted.
        AcceConfirmBuilder _builder = new AcceConfirmBuilder();
        _builder.GoldCoinNum = goldNum;
        _builder.AcceCallbackFunc = BaseProxy<MedicalTentProxy>.Instance.SendHealSoldierAtOnceReq;
        AppFacade.Instance.SendNotification("ShowAcceConfirmWin", _builder);
    }

    private void OnCloseClick()
    {
        // Unregisters the events before returning to the main window, the same way a successful
        // heal response does.
        CleanRegEvent();

        AppFacade.Instance.SendNotification("ShowMainWindow");
    }


    private void OnSelectClick()
    {
        // Each press moves the counter one step, cycling through the three selection states in a
        // fixed order.
        ChangeSelectState();
    }
}
