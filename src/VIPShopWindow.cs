/*
 * Shows a VIP exchange shop in one of two modes: a time shop driven by a buff countdown, and a
 * point shop driven by VIP level progress. Each Init method first releases the rows from the
 * previous fill and switches which middle container is visible. It then fills a scrolling grid
 * with pooled item rows taken from the item table. OnInit subscribes to a timer event and an
 * item-changed event, and OnPreClose removes both; while subscribed, they keep the countdown text
 * and the gold label current.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class VIPShopWindow : UIFullScreen
{
    #region Path
    const string backBtn = "Top/BackButton";
    const string closeBtn = "Top/CloseButton";
    const string nameLabel = "Top/NameLabel";

    /// <summary>
    /// vippoint兑换商店挂点
    /// </summary>
    const string vipPointContainer = "MiddlePoint";
    /// <summary>
    /// viptime兑换商店挂点
    /// </summary>
    const string vipTimeContainer = "MiddleTime";
    /// <summary>
    /// vip激活状态与时间
    /// </summary>
    const string vipStateAndTime = "MiddleTime/VipStateAndTime";
    /// <summary>
    /// 购买金币按钮
    /// </summary>
    const string goldBG = "GoldBG";
    /// <summary>
    /// 金币数量展示
    /// </summary>
    const string goldNumLabel = "GoldBG/GoldNumLabel";
    /// <summary>
    /// 当前vip等级
    /// </summary>
    const string currentLevelLabel = "MiddlePoint/CurVipSpr/CurVipLevel";
    /// <summary>
    /// 下一级vip等级
    /// </summary>
    const string nextLevelLabel = "MiddlePoint/NextVipSpr/NextVipLevel";
    /// <summary>
    /// 当前vip进度条
    /// </summary>
    const string pointProgressBar = "MiddlePoint/VipSlider";
    /// <summary>
    /// 进度条文字
    /// </summary>
    const string pointProgressBarLabel = "MiddlePoint/VipSlider/Foreground/VipSliderLabel";
    /// <summary>
    /// demo显示拖拽view
    /// </summary>
    const string scrollView = "ScrollView";
    /// <summary>
    /// 存储item的挂点
    /// </summary>
    const string uigrid = "ScrollView/Grid";
    #endregion


    /// <summary>
    /// Snapshot of the player's VIP data, fetched again from VIPDataMgr each time InitVipPointShop
    /// runs; only that method reads it.
    /// </summary>
    private VIPInfo vipInfo;

    /// <summary>
    /// vip最大等级
    /// </summary>
    const int MaxVipLevel = 15;

    /// <summary>
    /// Shared by SetTimer, which seeds its start and total time, and OnTimer, which advances it on
    /// every tick.
    /// </summary>
    TimeInfo timeInfo = new TimeInfo();

    protected override void OnInit()
    {
        // Registers the child paths looked up later, then wires the buttons.
        Trans.Init(new string[]{currentLevelLabel,nextLevelLabel,pointProgressBar,pointProgressBarLabel,
           backBtn,closeBtn,vipStateAndTime,uigrid,scrollView});
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        Trans[goldBG].onClick = OnGoldButtonClick;
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    /// <summary>
    /// 初始化VIP时间兑换商店
    /// </summary>
    public void InitVipTimeShop(GlobalBuff buff)
    {
        // Returns the rows from an earlier fill to the pool first, so switching between the two
        // shops does not stack both sets of rows in the grid.
        ReleaseToPool();
        //demo的滚动范围不一样，需要分别设置top值
        Trans[scrollView].panel.SetAnchor(Trans.Root.gameObject, 0, 5, 0, -215);
        SetTitleName(nameLabel, "Vip_Time");
        // With a null buff the countdown is not reseeded, so timeInfo keeps whatever an earlier
        // SetTimer stored.
        if (buff != null)
        {
            SetTimer(buff);
        }
        Trans[vipTimeContainer].gameObject.SetActive(true);
        Trans[vipPointContainer].gameObject.SetActive(false);
        UpdateGoldNum();

        //创建一个vip兑换物品的item
        int type = (int)ItemBaseType.Equipment;
        int subType = (int)SubType.VIPExchange;
        List<ItemPB> items = SoltaTo.PB.Table.TableDataMgr.GetTable<ItemTable>().GetDataByTypeAndSub(type, subType);
        for (int i = 0; i < items.Count; i++)
        {
            // Only table rows with a nonzero ShopID get a row, because VipPropWindow.InitItem
            // looks up its price in the shop table by that ID.
            if (items[i].ShopID != 0)
            {
                // Each row is a pooled prefab parented under the grid. Handing it the scroll view
                // lets drags that start on the row scroll the list, and InitItem fills it from the
                // table row.
                GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Vip/propItem", ResourceMgr.PoolType.ui);
                ComUtil.AttachIdentity(Trans[uigrid].transform, itemObj.transform);
                itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollView].scrollView;
                itemObj.GetComponent<VipPropWindow>().InitItem(items[i]);
            }
        }
        // The grid layout must run before ResetPosition so the scroll view measures bounds that
        // include the new rows.
        Trans[uigrid].grid.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }

    /// <summary>
    /// 初始化vip点数兑换商店
    /// </summary>
    public void InitVipPointShop()
    {
        ReleaseToPool();
        // Reads fresh VIP data on every call; the level and point values below all come from this
        // snapshot.
        vipInfo = Singleton<VIPDataMgr>.Instance.VipInfo;
        Trans[scrollView].panel.SetAnchor(Trans.Root.gameObject, 0, 10, 0, -270);//pading20+MiddlePanelheight250
        SetTitleName(nameLabel, "Vip_Point");
        Trans[vipPointContainer].gameObject.SetActive(true);
        Trans[vipTimeContainer].gameObject.SetActive(false);

        //设置当前vip等级信息
        Trans[currentLevelLabel].text = vipInfo.level.ToString();
        // The next level is capped at MaxVipLevel: level 3 looks up row 4, while levels 14 and 15
        // both look up row 15.
        VipPB vipData = TableDataMgr.GetTable<VipTable>().GetData(vipInfo.level + 1 >= MaxVipLevel ? MaxVipLevel : vipInfo.level + 1);
        // A missing row stops here, before the gold label and item rows are set, so the grid stays
        // empty after ReleaseToPool.
        if (vipData == null)
        {
            Debuger.LogError("vipData is null");
            return;
        }
        // The fill ratio is points over the next level's UpgradeExp: 300 points against 1000 gives
        // 0.3 and the label reads "300/1000".
        Trans[pointProgressBar].slider.value = (float)vipInfo.point / vipData.UpgradeExp;//人民币购买数量
        Trans[pointProgressBarLabel].text = vipInfo.point + "/" + vipData.UpgradeExp;
        //设置下段等级vip消耗信息
        Trans[nextLevelLabel].text = (vipInfo.level + 1 >= MaxVipLevel ? MaxVipLevel : vipInfo.level + 1).ToString();
        UpdateGoldNum();

        //创建一个物品的item
        int type = (int)ItemBaseType.Equipment;
        int subType = (int)(SubType.VipPoint);
        List<ItemPB> items = SoltaTo.PB.Table.TableDataMgr.GetTable<ItemTable>().GetDataByTypeAndSub(type, subType);
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].ShopID != 0)
            {
                GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Vip/propItem", ResourceMgr.PoolType.ui);
                ComUtil.AttachIdentity(Trans[uigrid].transform, itemObj.transform);
                itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollView].scrollView;
                itemObj.GetComponent<VipPropWindow>().InitItem(items[i]);
            }
        }
        Trans[uigrid].grid.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }

    /// <summary>
    /// 更新金币数量
    /// </summary>
    public void UpdateGoldNum()
    {
        // Formats the gold total held by ServerDataMgr; after this, OnItemChangedEvent updates the
        // same label from event counts.
        Trans[goldNumLabel].text = DataUtil.NumberFormat(Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold));
    }

    /// <summary>
    /// 金币按钮点击
    /// </summary>
    private void OnGoldButtonClick()
    {
        AppFacade.Instance.SendNotification("show_recharge_gift_window");
    }

    /// <summary>
    /// 设置倒计时倒计时
    /// </summary>
    public void SetTimer(GlobalBuff buffData)
    {
        // Seeds the start and total from the buff, then GetProgress fills in the remaining time
        // fields through the reference.
        timeInfo.StartTime = buffData.beginTime;
        timeInfo.TotalTime = buffData.totalTime;
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
    }

    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // The timer hands over a progress function that advances timeInfo by reference before the
        // text is chosen.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            Trans[vipStateAndTime].text = string.Format("{0}:{1}", UIUtil.XLAT("CurrentActivationTime"), DataUtil.SecondsFormat(timeInfo.RemainTime));
        }
        else
        {
            Trans[vipStateAndTime].text = UIUtil.XLAT("Expired");
        }
    }

    /// <summary>
    /// 物品数量变化事件
    /// </summary>
    private void OnItemChangedEvent(int id, int count, int variable)
    {
        // Only gold changes matter; the label takes the count carried by the event without
        // rereading ServerDataMgr.
        if (id == (int)ItemBaseType.Gold)
        {
            Trans[goldNumLabel].text = DataUtil.NumberFormat(count);
        }
    }

    public override void OnPreClose()
    {
        // Unsubscribes first, so no timer tick or item change reaches the window after its rows go
        // back to the pool.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
        Broadcast(PreClose);
        ReleaseToPool();
    }

    public void ReleaseToPool()
    {
        // Releases the UI objects under the grid, where both Init methods attach their rows.
        UIUtil.ReleaseUIObj(Trans[uigrid].transform);
    }
}
