/*
 * Shows a gold-coin speed-up popup for a timed task and, when the player confirms, runs that
 * task's instant-finish request. Five notifications reach their own Handle methods. Each builds a
 * fresh GoldCoinAcceBuilder holding the remaining seconds and a callback that sends the matching
 * proxy request, pushes the window if none is open, stores the builder and calls an Init method.
 * The Init method fills the labels, works out the coin cost, records in bDiamondEnough whether the
 * player's gold covers it and starts the window's countdown. OnAcceClick later reads that flag,
 * and the window's "PreClose" event unhooks the listeners and clears View so the next request
 * pushes a new window.
 */
using PureMVC.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class GoldCoinAcceMediator : BaseMediator<GoldCoinAcceMediator, GoldCoinAcceWindow>
{
    #region Public

    #endregion

    #region Private
    /// <summary>
    /// Builder of the most recent show request; OnAcceClick invokes its callback, so it is assigned
    /// in every Handle method before the accelerate button can be used.
    /// </summary>
    private GoldCoinAcceBuilder builder = null;
    /// <summary>
    /// Set by whichever Init method ran last, from comparing the player's gold with the displayed
    /// cost; stays false if no Init method has run with a View.
    /// </summary>
    bool bDiamondEnough = false;
    #endregion
    #region Life

    public GoldCoinAcceMediator()
        : base(null)
    {
    }

    /// <summary>
    /// Called only right after a window is pushed, so each window gets one set of listeners.
    /// </summary>
    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
            View.AddListener(GoldCoinAcceWindow.ACCELERATE, OnAcceClick);
            View.AddListener(GoldCoinAcceWindow.COMPLETE, OnCompleteClick);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
            View.RemoveListener(GoldCoinAcceWindow.ACCELERATE, OnAcceClick);
            View.RemoveListener(GoldCoinAcceWindow.COMPLETE, OnCompleteClick);
        }
    }

    /// <summary>
    /// Runs on the window's "PreClose" event; clearing View after unhooking makes the next show
    /// notification push a new window instead of touching the closing one.
    /// </summary>
    void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }

    /// <summary>
    /// Each name listed here needs a matching case in HandleNotification, or it is received and
    /// ignored.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> datas = new List<string>();
        datas.Add("jinbijiasu");
        datas.Add("gold_coin_acce_resp");
        datas.Add("gold_clear_donate_cd");
        datas.Add("gold_finish_research");
        datas.Add("GOLD_FINISH_FORGE_EQUIP");

        return datas;
    }

    /// <summary>
    /// Payloads differ by name: "jinbijiasu" carries a CityEntityVO, the donate-CD and research
    /// names an int of remaining seconds, the forge name an int[] of {seconds, forge config id},
    /// and "gold_coin_acce_resp" none.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "jinbijiasu":
                notification.Receive<CityEntityVO>(HandleShowGoldCoinAcceWindow);
                break;
            case "gold_coin_acce_resp":
                notification.Receive(HandleGoldCoinAcceResp);
                break;
            case "gold_clear_donate_cd":
                notification.Receive<int>(HandleShowWindowOfClearDonateCd);
                break;
            case "gold_finish_research":
                notification.Receive<int>(HandleShowWindowOfFinishResearch);
                break;
            case "GOLD_FINISH_FORGE_EQUIP":
                notification.Receive<int[]>(HandleShowWindowOfFinishForgeEquip);
                break;
            default:
                break;
        }
    }
    #endregion

    #region private method
    /// <summary>
    /// 金币加速返回
    /// </summary>
    void HandleGoldCoinAcceResp()
    {
        // Closes the popup when "gold_coin_acce_resp" arrives; if the window is already gone
        // nothing happens.
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
    /// <summary>
    /// 显示清除联盟捐献头衔冷却窗口
    /// </summary>
    /// <param name="remainTime"></param>
    void HandleShowWindowOfClearDonateCd(int remainTime)
    {
        // This local builder shadows the field and is copied into this.builder only after the
        // window exists; its callback sends the clear-donate-CD request with no arguments.
        GoldCoinAcceBuilder builder = new GoldCoinAcceBuilder();
        builder.RemainingTime = remainTime;
        builder.AcceCallbackFunc = () =>
        {
            BaseProxy<UnionProxy>.Instance.SendClearDonateCdReq();
        };
        // If a window is already open it is reused: only the builder is replaced and the Init
        // method runs again on the same window.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<GoldCoinAcceWindow>("Prefabs/UI/Panel/MessageBox/GoldCoinAcce Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        this.builder = builder;
        // The donate-CD cost uses its own per-minute rule from GetGoldCoinNumByClearDonateCd, not
        // the time-to-gold curve the other windows use.
        InitWindowOfClearDonateCd(builder.RemainingTime);
    }
    /// <summary>
    /// 显示金币加速科技研究界面窗口
    /// </summary>
    /// <param name="remainTime"></param>
    void HandleShowWindowOfFinishResearch(int remainTime)
    {
        GoldCoinAcceBuilder builder = new GoldCoinAcceBuilder();
        builder.RemainingTime = remainTime;
        builder.AcceCallbackFunc = () =>
        {
            // The tech id is read when the button is clicked, not when the window opened; an id of
            // 0 sends nothing, yet OnAcceClick still closes the window.
            int techId = Singleton<TechMgr>.Instance.ResearchingTechId;
            if (techId != 0)
            {
                BaseProxy<TechProxy>.Instance.SendResearchAtOnceReq(techId);
            }
        };
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<GoldCoinAcceWindow>("Prefabs/UI/Panel/MessageBox/GoldCoinAcce Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        this.builder = builder;
        InitWindowOfFinishResearch(builder.RemainingTime);
    }
    /// <summary>
    /// 显示金币加速锻造窗口
    /// </summary>
    /// <param name="args"> 0:剩余时间 1:ForgeConfigId</param>
    void HandleShowWindowOfFinishForgeEquip(int[] args)
    {
        // The payload must be exactly {remaining seconds, forge config id}; any other shape logs
        // an error and shows nothing.
        if (args == null || args.Length != 2)
        {
            Debuger.LogError("There should be 2 Args for msg GOLD_FINISH_FORGE_EQUIP !");
            return;
        }
        int remainTime = args[0];
        int forgeCfgID = args[1];
        GoldCoinAcceBuilder builder = new GoldCoinAcceBuilder();
        builder.RemainingTime = remainTime;
        builder.AcceCallbackFunc = () =>
        {
            // forgeCfgID is captured by the lambda, so the request uses the id from this
            // notification even if another arrives first.
            BaseProxy<EquipProxy>.Instance.SendEquipMakeAtOnceReq(forgeCfgID);
        };
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<GoldCoinAcceWindow>("Prefabs/UI/Panel/MessageBox/GoldCoinAcce Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        this.builder = builder;
        InitWindowOfFinishForgeEquip(builder.RemainingTime);
    }
    /// <summary>
    /// 显示金币加速窗口
    /// </summary>
    /// <param name="vo"></param>
    void HandleShowGoldCoinAcceWindow(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }
        #region main

        // If none of the four branches below matches, no RemainingTime or AcceCallbackFunc is
        // assigned before the window is shown.
        GoldCoinAcceBuilder builder = new GoldCoinAcceBuilder();

        // Branches are tested in order, so a barrack with WorkTimeInfo wins over a construction
        // state. Remaining seconds come from passing the end time to GetLastTime: start 1000 plus
        // total 600 gives 1600.
        if (CityMgr.IsBarrack(vo.Type) && vo.WorkTimeInfo != null)
        {
            TimeInfo timeInfo = vo.WorkTimeInfo;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(timeInfo.StartTime + timeInfo.TotalTime);
            builder.AcceCallbackFunc = () =>
            {
                // The callbacks capture vo, so they read its ServerID at click time.
                BaseProxy<TrainProxy>.Instance.SendTrainAtOnceGoldReq(vo.ServerID);
            };
        }
        else if (vo.LvData.BuildType == (int)BuildType.Hospital && vo.WorkTimeInfo != null)
        {
            TimeInfo timeInfo = vo.WorkTimeInfo;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(timeInfo.StartTime + timeInfo.TotalTime);
            builder.AcceCallbackFunc = () =>
            {
                BaseProxy<MedicalTentProxy>.Instance.SendGoldCoinAcceHealReq(vo.ServerID);
            };
        }
        else if ((vo.State == CityState.Construct || vo.State == CityState.Upgrade || vo.State == CityState.Dismantle) && vo.BuildTimeInfo != null)
        {
            TimeInfo timeInfo = vo.BuildTimeInfo;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(timeInfo.StartTime + timeInfo.TotalTime);
            builder.AcceCallbackFunc = () =>
            {
                BaseProxy<CityProxy>.Instance.SendBuildAtOnceReq(vo.ServerID);
            };
        }
        else if (vo.LvData.BuildType == (int)BuildType.University && vo.WorkTimeInfo != null)
        {
            TimeInfo timeInfo = vo.WorkTimeInfo;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(timeInfo.StartTime + timeInfo.TotalTime);
            builder.AcceCallbackFunc = () =>
            {
                // For the university the vo's ProductID is sent as the tech id to research at
                // once.
                BaseProxy<TechProxy>.Instance.SendResearchAtOnceReq(vo.ProductID);
            };
        }
        #endregion

        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<GoldCoinAcceWindow>("Prefabs/UI/Panel/MessageBox/GoldCoinAcce Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        this.builder = builder;
        // InitWindow sets no description or button text, so the window keeps the default texts
        // from its InitLabel.
        InitWindow(builder.RemainingTime);
    }

    /// <summary>
    /// Button text uses XLAT with two extra true flags, unlike the research and forge variants. A
    /// gold balance equal to the cost counts as enough.
    /// </summary>
    void InitWindowOfClearDonateCd(int time)
    {
        if (View)
        {
            View.SetDescLabel(UIUtil.XLAT("DonateTxt01"));
            View.SetAccelerateBtnLabel(UIUtil.XLAT("DonateTxt02", true, true));
            int num = Singleton<Helper>.Instance.GetGoldCoinNumByClearDonateCd(time);
            View.SetGoldCoinNumLabel(num);
            View.SetRemainingTimeLabel(DataUtil.SecondsFormat(time));

            int itemNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if (itemNum >= num)
            {
                View.SetGoldCoinColor(ConstColor.Golden);
                bDiamondEnough = true;
            }
            else
            {
                View.SetGoldCoinColor(Color.red);
                bDiamondEnough = false;
            }
            View.InitTimer(time);
        }
    }

    void InitWindowOfFinishResearch(int time)
    {
        if (View)
        {
            View.SetDescLabel(UIUtil.XLAT("Gold_Research_Atonce"));
            View.SetAccelerateBtnLabel(UIUtil.XLAT("Research_Atonce"));
            // The float cost is rounded up, e.g. 12.1 becomes 13, and that same rounded value is
            // both displayed and compared with the player's gold.
            float num = Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(time);
            int coinNum = Mathf.CeilToInt(num);
            View.SetGoldCoinNumLabel(coinNum);
            View.SetRemainingTimeLabel(DataUtil.SecondsFormat(time));

            int itemNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if (itemNum >= coinNum)
            {
                View.SetGoldCoinColor(ConstColor.Golden);
                bDiamondEnough = true;
            }
            else
            {
                View.SetGoldCoinColor(Color.red);
                bDiamondEnough = false;
            }
            View.InitTimer(time);
        }
    }

    /// <summary>
    /// Same cost, colour and timer logic as InitWindowOfFinishResearch; only the two label keys
    /// differ.
    /// </summary>
    void InitWindowOfFinishForgeEquip(int time)
    {
        if (View)
        {
            View.SetDescLabel(UIUtil.XLAT("ForgeWithCoin"));
            View.SetAccelerateBtnLabel(UIUtil.XLAT("ForgeAtOnce"));
            float num = Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(time);
            int coinNum = Mathf.CeilToInt(num);
            View.SetGoldCoinNumLabel(coinNum);
            View.SetRemainingTimeLabel(DataUtil.SecondsFormat(time));

            int itemNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if (itemNum >= coinNum)
            {
                View.SetGoldCoinColor(ConstColor.Golden);
                bDiamondEnough = true;
            }
            else
            {
                View.SetGoldCoinColor(Color.red);
                bDiamondEnough = false;
            }
            View.InitTimer(time);
        }
    }

    /// <summary>
    /// Shared by the building, barrack, hospital and university cases; unlike the other Init
    /// methods it leaves the label texts untouched.
    /// </summary>
    void InitWindow(int time)
    {
        if (View)
        {
            float num = Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(time);
            int coinNum = Mathf.CeilToInt(num);
            View.SetGoldCoinNumLabel(coinNum);
            View.SetRemainingTimeLabel(DataUtil.SecondsFormat(time));

            int itemNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if (itemNum >= coinNum)
            {
                View.SetGoldCoinColor(ConstColor.Golden);
                bDiamondEnough = true;
            }
            else
            {
                View.SetGoldCoinColor(Color.red);
                bDiamondEnough = false;
            }

            View.InitTimer(time);
        }
    }

    void OnAcceClick()
    {
        // Uses the flag computed when the window was filled, not the current balance. On success
        // the request is sent and the popup closes at once, without waiting for a reply.
        if (bDiamondEnough)
        {
            this.builder.AcceCallbackFunc.Invoke();
            ActiveClose();
        }
        else
        {
            // Shows this fixed English text with the byte argument 42 when the balance was too
            // low; the window stays open.
            Singleton<UIMgr>.Instance.MsgBox("Gold Coin Not Enough! Charge!!!", (byte)42);
        }
    }

    void ActiveClose()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

    /// <summary>
    /// The complete button appears only after the window's countdown reaches zero; clicking it just
    /// closes the popup and sends no request.
    /// </summary>
    void OnCompleteClick()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
    #endregion
}
