/*
 * Shows the player's VIP status page: the activation countdown, level and point progress, daily
 * point gain, and a horizontal strip of per-level attribute groups. SetView rebuilds all of it
 * from a VIPInfo and an optional buff, releasing the previous groups before spawning new pooled
 * ones. The left and right buttons shift the attribute grid and the level label grid together by
 * one cell, and toggle themselves at fixed position limits. The two activation buttons broadcast
 * VipShop with a shop type so a listener can open the matching shop. The timer event keeps the
 * activation text and icon current until OnDestroy unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class VipWindow : UIFullScreen
{
    #region Path
    const string closeBtn = "Top/CloseButton";
    const string backButton = "Top/BackButton";
    /// <summary>
    ///vip状态父节点
    /// </summary>
    const string vipState = "VipState";
    /// <summary>
    /// vip激活状态图标父节点
    /// </summary>
    const string vipIconActive = "VipState/VipIconActive";
    /// <summary>
    /// vip等级label
    /// </summary>
    const string vipIconLabel = "VipState/VipIconActive/VipIconLabel";
    /// <summary>
    /// vip未激活状态图标父节点
    /// </summary>
    const string vipIconDisactive = "VipState/VipIconDisactive";
    /// <summary>
    /// vip激活状态label容器
    /// </summary>
    const string vipStateOrTime = "VipState/VipStateOrTime";
    /// <summary>
    /// vip每日获取点数
    /// </summary>
    const string vipGainCountLabel = "VipState/VipGainCountLabel";


    /// <summary>
    /// 当前vip等级
    /// </summary>
    const string currentVipLevel = "VipProgress/CurVipSpr/CurVipLevel";
    /// <summary>
    /// 下一级vip等级
    /// </summary>
    const string nextLevelVipLevel = "VipProgress/NextVipSpr/NextVipLevel";
    /// <summary>
    /// 进度条
    /// </summary>
    const string vipSlider = "VipProgress/VipSlider";
    /// <summary>
    /// 进度条文字label
    /// </summary>
    const string vipSliderLabel = "VipProgress/VipSlider/Foreground/VipSliderLabel";
    /// <summary>
    /// 激活时间按钮
    /// </summary>
    const string activateTimeBtn = "VipProgress/ActivateTimeBtn";
    /// <summary>
    /// 激活时间按钮文字
    /// </summary>
    const string activateTimeBtnLabel = "VipProgress/ActivateTimeBtn/ActivateTimeBtnLabel";
    /// <summary>
    /// 增加vip点数按钮
    /// </summary>
    const string addVipPointBtn = "VipProgress/AddVipPointBtn";
    /// <summary>
    /// 增加vip点数按钮label
    /// </summary>
    const string addVipPointBtnLabel = "VipProgress/AddVipPointBtn/AddVipPointBtnLabel";

    /// <summary>
    /// vip等级变化显示节点
    /// </summary>
    const string warningVipChange = "VipAttr/VipChange";
    /// <summary>
    /// vip等级的挂点
    /// </summary>
    const string vipLevelGrid = "VipAttr/VipChange/VipLevelGrid";
    /// <summary>
    /// 拖拽界面
    /// </summary>
    const string scrollview = "VipAttr/ScrollView";
    /// <summary>
    /// vip属性挂点
    /// </summary>
    const string attrGrid = "VipAttr/ScrollView/Grid";
    /// <summary>
    /// 右按钮
    /// </summary>
    const string rightBtn = "VipAttr/RightBtn";
    /// <summary>
    /// 左按钮
    /// </summary>
    const string leftBtn = "VipAttr/LeftBtn";
    #endregion


    private VIPInfo _vipInfo = null;
    private GlobalBuff vipBuff = null;
    /// <summary>
    /// Event name broadcast by both activation buttons; its argument is the VIPShopType to open.
    /// </summary>
    public const string VipShop = "VipShop";
    public const string addVIPPointBtnClick = "addVIPPointBtnClick";
    public const string addVIPTimeBtnClick = "addVIPTimeBtnClick";

    /// <summary>
    /// vip最大等级
    /// </summary>
    const int MaxVipLevel = 15;

    /// <summary>
    /// Shared by SetTimer, which seeds it from a buff, and OnTimer, which advances it each tick.
    /// </summary>
    TimeInfo timeInfo = new TimeInfo();

    /// <summary>
    /// Holds every attribute group SetView spawns, including the extra trailing group, so
    /// ReleaseToPool can release their children one group at a time.
    /// </summary>
    List<GameObject> objList = new List<GameObject>();

    protected override void OnInit()
    {
        // The timer subscription made here is removed only in OnDestroy, not in OnPreClose, so
        // ticks keep arriving while the object exists.
        Trans.Init(new string[] { vipIconActive, activateTimeBtnLabel, activateTimeBtn, vipSliderLabel, addVipPointBtnLabel, vipSlider, vipGainCountLabel, vipStateOrTime, addVipPointBtn, currentVipLevel, closeBtn, nextLevelVipLevel, vipState, warningVipChange });
        Trans[rightBtn].onClick = () => { OnRightBtnClick(); };
        Trans[leftBtn].onClick = () => { OnLeftBtnClick(); };
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;
        // The window does not open a shop itself; it broadcasts VipShop with TimeShop or PointShop
        // for a listener to act on.
        Trans[activateTimeBtn].onClick = () => { this.Broadcast(VipShop, VIPShopType.TimeShop); };
        Trans[addVipPointBtn].onClick = () => { this.Broadcast(VipShop, VIPShopType.PointShop); };
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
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
        // After the progress function updates timeInfo, a running buff shows the active icon with
        // the remaining time. An expired one switches to the inactive icon and text.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            Trans[vipIconActive].gameObject.SetActive(true);
            Trans[vipIconDisactive].gameObject.SetActive(false);
            Trans[vipStateOrTime].text = string.Format("{0}:{1}", LocalizationMgr.GetLanguage("VipActive"), DataUtil.SecondsFormat(timeInfo.RemainTime));
        }
        else
        {
            Trans[vipStateOrTime].text = UIUtil.XLAT("NotActivation");
            Trans[vipIconActive].gameObject.SetActive(false);
            Trans[vipIconDisactive].gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// 设置界面
    /// </summary>
    /// <param name="vipInfo"></param>
    public void SetView(VIPInfo vipInfo, GlobalBuff buff)
    {
        // ReleaseToPool must run before objList.Clear, because it walks objList to release the
        // previous groups' items; clearing first would skip them.
        ReleaseToPool();
        objList.Clear();
        _vipInfo = vipInfo;
        // Without a buff, vipBuff and the countdown keep the values from an earlier call.
        if (buff != null)
        {
            vipBuff = buff;
            SetTimer(buff);
        }
        Trans[currentVipLevel].text = vipInfo.level.ToString();
        Trans[vipIconLabel].text = string.Format("{0}{1}", "VIP", vipInfo.level);
        // The next level is capped at MaxVipLevel: level 3 shows 4, while levels 14 and 15 both
        // show 15.
        Trans[nextLevelVipLevel].text = (vipInfo.level + 1 >= MaxVipLevel ? MaxVipLevel : vipInfo.level + 1).ToString();
        Trans[activateTimeBtnLabel].text = UIUtil.XLAT("ActivationTime", true, false);
        Trans[addVipPointBtnLabel].text = UIUtil.XLAT("VipAddPoint", true, false);

        // Both grids move left by one cell per level so the current level lands in a fixed slot.
        // For example, with a cell width of 300 at level 2, the attribute grid goes to x = 180 -
        // 600 = -420.
        Trans[attrGrid].transform.localPosition = new Vector3(180, 0, 0) - new Vector3(Trans[attrGrid].grid.cellWidth * vipInfo.level, 0, 0);//width450.stepover270
        Trans[vipLevelGrid].transform.localPosition = new Vector3(-150, 8, 0) - new Vector3(Trans[vipLevelGrid].grid.cellWidth * vipInfo.level, 0, 0);//width320
        // The left button shows only once the attribute grid is below -210. Level 0 leaves it at
        // 180, so the button is hidden.
        if (Trans[attrGrid].transform.localPosition.x >= -210)
        {
            Trans[leftBtn].gameObject.SetActive(false);
        }
        else
        {
            Trans[leftBtn].gameObject.SetActive(true);
        }
        // Below -5150 the right button hides; otherwise its active state is left as it was,
        // because this method never turns it back on.
        if (Trans[attrGrid].transform.localPosition.x < -5150)
        {
            Trans[rightBtn].gameObject.SetActive(false);
        }


        //设置当前vip属性信息
        List<VipPB> list = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.VipTable>().GetAllData();
        // Builds one group per VipTable row, in table order, with one pooled item per attribute;
        // each attribute Name is looked up as an index into AttributeTable.
        for (int i = 0; i < list.Count; i++)
        {
            //组创建
            GameObject itemGridObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Vip/grid", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(Trans[attrGrid].transform, itemGridObj.transform);
            AddAttributeList adL = list[i].IncreaseAttributes;
            for (int j = 0; j < adL.Attributes.Count; j++)
            {
                //组内实例加载
                GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Vip/item", ResourceMgr.PoolType.ui);
                ComUtil.AttachIdentity(itemGridObj.transform, itemObj.transform);
                AttributePB attrData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.AttributeTable>().GetDataByIndex(adL.Attributes[j].Name);
                itemObj.GetComponent<VipAttrItem>().InitItem(attrData, adL.Attributes[j].Value);
            }
            objList.Add(itemGridObj);
            // Each group lays out its own items here; the outer grid lays out the groups
            // afterwards.
            itemGridObj.GetComponent<UIGrid>().Reposition();
        }
        //当vip达到15级后 用户购买VIP经验变为0 但可能会获得额外的属性加成 该属性加成存储在vip配置 最大等级条目
        GameObject gridObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Vip/grid", ResourceMgr.PoolType.ui);
        ComUtil.AttachIdentity(Trans[attrGrid].transform, gridObj.transform);
        // Reads the last table row, so the VIP table must hold at least one row; that row's
        // attributes appear a second time in this extra trailing group.
        AddAttributeList adlist = list[list.Count - 1].IncreaseAttributes;
        for (int i = 0; i < adlist.Attributes.Count; i++)
        {
            //组内实例加载
            GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Vip/item", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(gridObj.transform, itemObj.transform);
            AttributePB attrData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.AttributeTable>().GetDataByIndex(adlist.Attributes[i].Name);
            itemObj.GetComponent<VipAttrItem>().InitItem(attrData, adlist.Attributes[i].Value);
        }
        objList.Add(gridObj);
        gridObj.GetComponent<UIGrid>().Reposition();

        //调整组的位置和拖拽范围
        Trans[attrGrid].grid.Reposition();
        // Runs after the outer grid is laid out, so the scroll view measures bounds that include
        // every group.
        Trans[scrollview].scrollView.ResetPosition();
        //配置数据
        VipPB vipDataCurLevel = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.VipTable>().GetData(vipInfo.level);
        VipPB vipDataNextLevel = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.VipTable>().GetData(vipInfo.level + 1 >= MaxVipLevel ? MaxVipLevel : vipInfo.level + 1);
        // Either missing row stops here, after the attribute groups are built but before the
        // progress and daily gain are filled.
        if (vipDataCurLevel == null || vipDataNextLevel == null)
        {
            Debuger.LogError("vipDataCurLevel or vipDataNextLevel is null");
            return;
        }
        // Progress is points over the next level's UpgradeExp: 450 of 900 fills half and the label
        // reads "450/900".
        Trans[vipSlider].progressBarValue = (float)vipInfo.point / vipDataNextLevel.UpgradeExp;//消费vip点数
        Trans[vipSliderLabel].text = string.Format("{0}/{1}", vipInfo.point, vipDataNextLevel.UpgradeExp);
        // At level 0 the daily gain shown is the next level's DayExp; from level 1 on it is the
        // current level's.
        if (vipInfo.level == 0)
        {
            Trans[vipGainCountLabel].text = string.Format(UIUtil.XLAT("LandingVipPoints"), vipDataNextLevel.DayExp);
        }
        else
        {
            Trans[vipGainCountLabel].text = string.Format(UIUtil.XLAT("LandingVipPoints"), vipDataCurLevel.DayExp);
        }
    }

    /// <summary>
    /// 右按钮点击。左移
    /// </summary>
    private void OnRightBtnClick()
    {
        //显示左按钮，界面左移动
        Trans[leftBtn].gameObject.SetActive(true);
        // Moving both grids by their own cell width keeps the level labels and attribute groups in
        // step. The right button hides once the attribute grid passes -5150.
        Trans[attrGrid].transform.localPosition -= new Vector3(Trans[attrGrid].grid.cellWidth, 0, 0);
        Trans[vipLevelGrid].transform.localPosition -= new Vector3(Trans[vipLevelGrid].grid.cellWidth, 0, 0);
        if (Trans[attrGrid].transform.localPosition.x < -5150)//59*15+270-32 -95
        {
            Trans[rightBtn].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 左按钮点击。右移
    /// </summary>
    private void OnLeftBtnClick()
    {
        //显示右按钮，界面有移动
        Trans[rightBtn].gameObject.SetActive(true);
        // Mirror of OnRightBtnClick: shifts both grids right by one cell and hides the left button
        // at -210 or above, the same limit SetView uses.
        Trans[attrGrid].transform.localPosition += new Vector3(Trans[attrGrid].grid.cellWidth, 0, 0);
        Trans[vipLevelGrid].transform.localPosition += new Vector3(Trans[vipLevelGrid].grid.cellWidth, 0, 0);
        if (Trans[attrGrid].transform.localPosition.x >= -210)
        {
            Trans[leftBtn].gameObject.SetActive(false);
        }
    }

    public override void OnPreClose()
    {
        // Broadcasts PreClose and releases the groups; the timer subscription stays until
        // OnDestroy.
        Broadcast(PreClose);
        ReleaseToPool();
    }

    protected override void OnDestroy()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }

    public void ReleaseToPool()
    {
        // Releases the UI objects under the attribute grid, then those under each group recorded
        // in objList.
        UIUtil.ReleaseUIObj(Trans[attrGrid].transform);
        for (int i = 0; i < objList.Count; i++)
        {
            UIUtil.ReleaseUIObj(objList[i].transform);
        }
    }
}
