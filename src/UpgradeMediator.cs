/*
 * Drives the window used to construct, upgrade or remove a city building. A show notification
 * picks the target entity, fills an UpgradeVO with level data, requirement rows, attribute lines
 * and worker limits, and hands it to the view. Later notifications and resource changes rebuild
 * that VO and refresh the view. Button events from the view go through SendBuildOperation, which
 * sends the matching CityProxy request and, in most cases, closes the window. The fields entityVO,
 * upgradeVO and View are set together on open and cleared together in CloseUpgrade. Each AddEvent
 * needs one matching RemoveEvent.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 建筑升级、建造页面逻辑说明：
/// 建筑建造、升级页面在本质上是一致的。只是升级页面需要显示当前属性，建造页面不需要显示
/// 升级按钮和消耗建设值两个显示
/// 升级页面相关数据保存在UpgradeVO对象中
/// </summary>
public class UpgradeMediator : BaseMediator<UpgradeMediator, UpgradeWindow>
{
    /// <summary>
    /// Entity shown in the window. For Construct it is a placeholder built from config data with id
    /// -1; otherwise it is the live entity found by position. It is null while the window is
    /// closed.
    /// </summary>
    private CityEntityVO entityVO;
    /// <summary>
    /// Data bound to the view. Null means no window is open, and SendBuildOperation and
    /// UpdateViewDate use that to do nothing.
    /// </summary>
    private UpgradeVO upgradeVO;


    public UpgradeMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        // Both data-change names refresh an open window. "shenji" opens the window straight into
        // Upgrade state.
        return new List<string>()
        {
            //显示升级窗口
            "ShowBuildUpgrade",
            //隐藏升级窗口
            "HideBuildUpgrade",
            //升级窗口数据改变
            "query_hero_attr",
            "UpdateBuildInfo",
            "shenji"
        };
    }

    /// <summary>
    /// Payload types differ by name: ShowBuildUpgrade carries a BuildingVO, shenji carries a
    /// CityEntityVO, and the others carry none. Unknown names are ignored.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowBuildUpgrade":
                notification.Receive<BuildingVO>(HandleShowUpgradeWindow);
                break;
            case "HideBuildUpgrade":
                notification.Receive(HandleHideUpgradeWindow);
                break;
            case "shenji":
                notification.Receive<CityEntityVO>(HandleWBShenJi);
                break;
            case "query_hero_attr":
                notification.Receive(HandleQueryHeroAttr);
                break;
            case "UpdateBuildInfo":
                notification.Receive(HandleUpdateBuildInfo);
                break;
            default:
                break;
        }
    }

    #region 注册事件

    /// <summary>
    /// View listeners are attached only when a view exists, but the item-change subscription is
    /// added on every call. RemoveEvent must run once for each call so the subscriptions stay
    /// balanced.
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("BackBtnClick", OnBackBtnClick);
            View.AddListener<bool>("PreClose", OnCloseBtnClick);
            View.AddListener("GoToBtnClick", OnGoToBtnClick);
            View.AddListener<int>("ImmediatelyConstruct", OnImmediatelyConstructClick);
            View.AddListener<int>("ImmediatelyUpgrade", OnImmediatelyUpgradeClick);
            View.AddListener("ImmediatelyRemove", OnImmediatelyRemoveClick);
            View.AddListener<int>("ConfirmConstruct", OnConfirmConstructClick);
            View.AddListener<int>("ConfirmUpgrade", OnConfirmUpgradeClick);
            View.AddListener("ConfirmRemove", OnConfirmRemoveClick);
        }

        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    /// <summary>
    /// Mirrors AddEvent listener for listener, so a handler added there must also be removed here.
    /// </summary>
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("BackBtnClick", OnBackBtnClick);
            View.RemoveListener<bool>("PreClose", OnCloseBtnClick);
            View.RemoveListener("GoToBtnClick", OnGoToBtnClick);
            View.RemoveListener<int>("ImmediatelyConstruct", OnImmediatelyConstructClick);
            View.RemoveListener<int>("ImmediatelyUpgrade", OnImmediatelyUpgradeClick);
            View.RemoveListener("ImmediatelyRemove", OnImmediatelyRemoveClick);
            View.RemoveListener<int>("ConfirmConstruct", OnConfirmConstructClick);
            View.RemoveListener<int>("ConfirmUpgrade", OnConfirmUpgradeClick);
            View.RemoveListener("ConfirmRemove", OnConfirmRemoveClick);
        }

        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    #endregion

    #region 处理通知方法

    //展示升级窗口
    private void HandleShowUpgradeWindow(BuildingVO buildingVO)
    {
        // Without building data there is no position or state to open, so nothing opens.
        if (buildingVO == null)
        {
            Debuger.LogError("建筑操作数据不存在");
            return;
        }

        // Upgrade opens the panel through ChangeUI, while Construct and Remove open it through
        // PushUI. The back button later removes it with PopUI.
        if (buildingVO.state == BuildOperationType.Upgrade)
        {
            View = Singleton<UIMgr>.Instance
                .ChangeUI<UpgradeWindow>("Prefabs/UI/Panel/Build/BuildUpgrade Panel", UIMgr.Layer.UI);
        }
        else
        {
            View = Singleton<UIMgr>.Instance
                .PushUI<UpgradeWindow>("Prefabs/UI/Panel/Build/BuildUpgrade Panel", UIMgr.Layer.UI);
        }

        // Listeners are attached before InitViewData because InitViewData may close the window on
        // its own when the building is missing.
        AddEvent();
        InitViewData(buildingVO);
        // A position whose building is gone has closed the window already.
        if (View == null) return;

        //镜头看向建筑
        Singleton<GameCameraMgr>.Instance.LookAtBuilding(buildingVO.position);
    }

    //处理英雄属性查询通知方法
    private void HandleQueryHeroAttr()
    {
        // A hero attribute change can alter the build speed shown in the window. The window closes
        // when the refresh fails: there is no VO, no entity at the position, or no next level. In
        // Construct state the refresh needs an entity to already exist at the position.
        if (View)
        {
            if (!UpdateViewDate())
            {
                View.OnCloseBtnClick();
            }
        }
    }

    private void HandleUpdateBuildInfo()
    {
        if (View)
        {
            // The entity is fetched again by position so that entityVO follows the updated server
            // data rather than the copy taken when the window opened.
            CityEntity entity = CityMgr.GetEntityByPID(upgradeVO.PositionID);
            if (entity != null && entity.EntityVO != null)
            {
                this.entityVO = entity.EntityVO;
                if (!UpdateViewDate())
                {
                    View.OnCloseBtnClick();
                }
                else
                {
                    View.UpdateButtonView();
                }
            }
            else
            {
                View.OnCloseBtnClick();
            }
        }
    }

    //神机一键升级
    private void HandleWBShenJi(CityEntityVO vo)
    {
        // Opens the upgrade window directly for an entity, as one-click upgrade.
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }

        // A NextID of 0 is treated as no further level, so nothing opens. The synthetic BuildingVO
        // leaves configID unset because only the Construct path reads it.
        if (vo.LvData.NextID != 0)
        {
            BuildingVO bVo = new BuildingVO();
            bVo.positionID = vo.PositionID;
            bVo.position = vo.Position;
            bVo.state = BuildOperationType.Upgrade;
            HandleShowUpgradeWindow(bVo);
        }
    }

    //隐藏升级窗口
    private void HandleHideUpgradeWindow()
    {
        if (View)
        {
            View.OnCloseBtnClick();
        }
    }

    #endregion

    #region 处理View注册事件

    //资源改变
    private void OnItemChangedEvent(int id, int count, int variable)
    {
        // Refreshes requirements only when one of the four base resources changes and only on a
        // gain (variable > 0). Losses are ignored. Only InitUpgradeVO runs again, so the attribute
        // lines and worker values keep their earlier values.
        if (View)
        {
            if (id == (int)ItemBaseType.Food || id == (int)ItemBaseType.Wood || id == (int)ItemBaseType.Iron || id == (int)ItemBaseType.Silver)
            {
                if (entityVO != null && upgradeVO != null && variable > 0)
                {
                    InitUpgradeVO(entityVO, ref upgradeVO);
                    View.UpdateView(upgradeVO);
                    View.UpdateButtonView();
                }
            }
        }
    }

    //返回按钮点击
    private void OnBackBtnClick()
    {
        // Construct goes back to the construct list for the same position and type. Remove reopens
        // the details window for the live entity. Upgrade just pops the panel.
        if (upgradeVO.State == BuildOperationType.Construct)
        {
            AppFacade.Instance.SendNotification("ShowBuildConstruct", upgradeVO.PositionID, upgradeVO.Type);
        }
        else if (upgradeVO.State == BuildOperationType.Remove)
        {
            CityEntity entity = CityMgr.GetEntityByPID(upgradeVO.PositionID);
            if (entity != null && entity.EntityVO != null)
            {
                AppFacade.Instance.SendNotification("xiangqing", entity.EntityVO);
            }
        }

        Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
    }

    //关闭按钮点击
    private void OnCloseBtnClick(bool isClose)
    {
        //isCameraRollBack参数 意义为：是否需要镜头回拉
        //由于升级窗口逻辑是：点击屏幕界面关闭或功能按钮执行镜头回拉事件
        //升级窗口关闭后需要判断是否需要镜头回拉，如果点击升级、传送等按钮由功能代码主动执行镜头回拉事件
        //如果是由点击屏幕关闭地图，此参数默认为true，自动回拉
        if (isClose && upgradeVO != null && upgradeVO.State == BuildOperationType.Construct)
        {
            // The construct notification is sent only when the window was closed by tapping, not
            // when a function button closed it, and only in Construct state.
            AppFacade.Instance.SendNotification("BUILD_REMOVE_CONSTRUCT_ENTITY");
        }
        CloseUpgrade(isClose);
    }

    /// <summary>
    /// Clearing View last turns every handler guarded by View into a no-op. Clearing upgradeVO
    /// makes SendBuildOperation return early.
    /// </summary>
    private void CloseUpgrade(bool isCameraRollBack = true)
    {
        if (isCameraRollBack)
        {
            //执行相机回拉
            Singleton<GameCameraMgr>.Instance.RollBackBuilding();
        }
        this.RemoveEvent();

        this.upgradeVO = null;
        this.entityVO = null;
        this.View = null;
    }

    //去设置按钮点击
    private void OnGoToBtnClick()
    {
        // The window is hidden before SHOW_WORKER is sent, so the worker screen replaces it.
        HandleHideUpgradeWindow();
        AppFacade.Instance.SendNotification("SHOW_WORKER");
    }

    //直接建造按钮点击
    private void OnImmediatelyConstructClick(int wokerNum)
    {
        SendBuildOperation(true, wokerNum);
    }

    //直接升级按钮点击
    private void OnImmediatelyUpgradeClick(int wokerNum)
    {
        // An immediate upgrade returns from SendBuildOperation before the close step, so the
        // window stays open. Its buttons are locked to block repeat requests.
        SendBuildOperation(true, wokerNum);
        if (View)
        {
            View.LockButton();
        }
    }

    //直接拆除按钮点击
    private void OnImmediatelyRemoveClick()
    {
        // Removal uses no workers, so the default count of 0 is sent.
        SendBuildOperation(true);
    }

    //确认建造按钮点击
    private void OnConfirmConstructClick(int wokerNum)
    {
        SendBuildOperation(false, wokerNum);
    }

    //确认升级按钮点击
    private void OnConfirmUpgradeClick(int wokerNum)
    {
        SendBuildOperation(false, wokerNum);
    }

    //确认拆除按钮点击
    private void OnConfirmRemoveClick()
    {
        // The dismantle request is sent only from the confirm callback. Dismissing the message box
        // sends nothing.
        MsgBoxBase msgBox = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("RemoveText"), 46, string.Empty, string.Empty);
        msgBox.OnConfirm(() =>
        {
            SendBuildOperation(false, 0);
        });
    }

    #endregion

    #region 辅助方法
    //根据数据初始化页面
    private void InitViewData(BuildingVO buildingVO)
    {
        // A new building has no server entity yet. A BuildInfo carrying only the config id and the
        // position stands in so that level data can still be read.
        if (buildingVO.state == BuildOperationType.Construct)
        {
            entityVO = new CityEntityVO(new SoltaTo.PB.Proto.BuildInfo()
            {
                id = -1,
                config_id = buildingVO.configID,
                build_position = buildingVO.positionID,
            });
        }
        else
        {
            CityEntity entity = CityMgr.GetEntityByPID(buildingVO.positionID);
            if (entity == null)
            {
                // The window is closed and upgradeVO stays null, so later refreshes and sends do
                // nothing.
                View.OnCloseBtnClick();
                return;
            }
            entityVO = entity.EntityVO;
        }

        // entityVO can still be null here when the found entity carries no EntityVO. In that case
        // the view is never initialised.
        if (entityVO != null)
        {
            // State must be set before the Init calls because InitUpgradeVO and InitDescription
            // branch on it.
            upgradeVO = new UpgradeVO();
            upgradeVO.State = buildingVO.state;

            InitUpgradeVO(entityVO, ref upgradeVO);
            InitDescription(entityVO, ref upgradeVO);
            InitWorker(entityVO, ref upgradeVO);

            View.InitView(upgradeVO);
        }
    }

    //更新界面数据
    private bool UpdateViewDate()
    {
        // Returns false when the window should close. Every caller closes the view on false.
        if (upgradeVO == null)
        {
            return false;
        }
        CityEntity entity = CityMgr.GetEntityByPID(upgradeVO.PositionID);
        if (entity == null)
        {
            return false;
        }
        // The next-level check also applies in Remove state, so a refresh closes the removal
        // window for a building that has no next level.
        if (entity.EntityVO.LvData.NextID == 0)
        {
            return false;
        }

        // Uses the freshly fetched entity rather than the entityVO field.
        InitUpgradeVO(entity.EntityVO, ref upgradeVO);
        InitDescription(entity.EntityVO, ref upgradeVO);
        InitWorker(entity.EntityVO, ref upgradeVO);

        View.UpdateView(upgradeVO);
        return true;
    }

    //构造窗口初始化VO
    private void InitUpgradeVO(CityEntityVO entityVO, ref UpgradeVO vo)
    {
        // Every flag, the demand list and NeedGold are reset on each call. The Demand methods only
        // clear flags or add rows, so running this again rebuilds the result from scratch.
        vo.Type = entityVO.Type;
        vo.PositionID = entityVO.PositionID;
        vo.BuildName = entityVO.BuildData.Name;
        vo.IsEnough = true;
        vo.IsBuildEnough = true;
        vo.IsItemEnough = true;
        vo.IsLock = false;
        vo.DemandList = new List<DemandItemVO>();
        vo.NeedGold = 0;
        vo.OwnGold = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Gold);

        int speed = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.BuildSpeed);

        //根据状态进行赋值
        if (vo.State == BuildOperationType.Construct)
        {
            // Construct and Upgrade both show next-level data and requirements. Remove shows the
            // current level and its removal time, adds no demands, and leaves every flag true.
            vo.Level = entityVO.NextLvData.lv;
            vo.BuildValue = entityVO.NextLvData.BuildValue;
            vo.BuildValueAssist = entityVO.NextLvData.BuildValueAssist;

            DemandConstructBuild(entityVO, ref vo);
            if (entityVO.NextLvData.ConItem != null && entityVO.NextLvData.ConItem.Items != null)
            {
                DemandItem(entityVO.NextLvData.ConItem.Items, ref vo);
            }
        }
        else if (vo.State == BuildOperationType.Upgrade)
        {
            // ServerID is set only for states that have a server-side building. Construct sends by
            // type and position instead.
            vo.ServerID = entityVO.ServerID;
            vo.Level = entityVO.NextLvData.lv;
            vo.BuildValue = entityVO.NextLvData.BuildValue;
            vo.BuildValueAssist = entityVO.NextLvData.BuildValueAssist;


            DemandUpgradeBuild(entityVO, ref vo);
            if (entityVO.NextLvData.ConItem != null && entityVO.NextLvData.ConItem.Items != null)
            {
                DemandItem(entityVO.NextLvData.ConItem.Items, ref vo);
            }
        }
        else if (vo.State == BuildOperationType.Remove)
        {
            vo.ServerID = entityVO.ServerID;
            vo.Level = entityVO.Level;
            vo.BuildTime = entityVO.LvData.ReTime;
        }
    }

    //构造描述属性列表
    private void InitDescription(CityEntityVO entityVO, ref UpgradeVO vo)
    {
        // A level 0 entity takes its attribute list from the next level; otherwise the current
        // level's list is used. Unlock attributes become "unlock level N of soldier X" rows.
        // Construct shows plain values. Upgrade and Remove show the current value plus the
        // next-level gain, matched by index i, so nextVec must be at least as long as addVec.
        // Example: percent values 1500 and 2000 display as 15% +5%.
        string des = null;
        vo.AttributeList = new List<string>();

        //收集属性
        List<AddAttributeField> addVec = entityVO.Level == 0 ? entityVO.NextLvData.AddAttribute.Attributes : entityVO.LvData.AddAttribute.Attributes;

        for (int i = 0; i < addVec.Count; i++)
        {
            AttributePB data = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(addVec[i].Name);
            string atrName = UIUtil.XLAT(data.Index);
            if (IsUnlockAttr(addVec[i].Name))
            {
                SoldierPB pb = TableDataMgr.GetTable<SoldierTable>().GetDataByTypeAndLv((int)GetSoldierTypeByFlag(addVec[i].Name), addVec[i].Value);
                if (pb == null)
                {
                    Debuger.LogError("SoldierPB type=" + (int)GetSoldierTypeByFlag(addVec[i].Name) + " lv=" + addVec[i].Value + "Not Find");
                    // When the soldier row is missing, the attribute line is skipped; the rest of
                    // the list is still built.
                    continue;
                }

                des = "[FFFFFF]" + atrName + "：" + UIUtil.XLAT("Unlock") + addVec[i].Value + UIUtil.XLAT("Level") + UIUtil.XLAT(pb.Name) + "[-]";
                vo.AttributeList.Add(des);
            }
            else
            {
                //如果是新建建筑
                if (vo.State == BuildOperationType.Construct)
                {
                    if (data.IsPercent == 0)
                    {
                        des = "[FFFFFF]" + atrName + "：" + DataUtil.NumberFormat(addVec[i].Value) + "[-]";
                    }
                    else if (data.IsPercent == 1)
                    {
                        des = "[FFFFFF]" + atrName + "：" + addVec[i].Value / 100.0f + "%[-]";
                    }
                    vo.AttributeList.Add(des);
                }
                else if (vo.State == BuildOperationType.Upgrade || vo.State == BuildOperationType.Remove)
                {
                    List<AddAttributeField> nextVec = entityVO.NextLvData.AddAttribute.Attributes;

                    if (data.IsPercent == 0)
                    {
                        des = "[FFFFFF]" + atrName + "：" + DataUtil.NumberFormat(addVec[i].Value) + "[-]" + "[34AE75]+" + DataUtil.NumberFormat(nextVec[i].Value - addVec[i].Value) + "[-]";
                    }
                    else if (data.IsPercent == 1)
                    {
                        des = "[FFFFFF]" + atrName + "：" + addVec[i].Value / 100.0f + "%[-]" + "[34AE75]+" + (nextVec[i].Value - addVec[i].Value) / 100.0f + "%[-]";
                    }

                    vo.AttributeList.Add(des);
                }
            }


        }

        // When ShowAttribute is 1, one extra localized line from ClearSodTxt is added after the
        // attribute rows.
        if (entityVO.LvData.ShowAttribute == 1)
        {
            des = "[FFFFFF]" + LocalizationMgr.GetLanguage(entityVO.LvData.ClearSodTxt) + "[-]";
            vo.AttributeList.Add(des);
        }
    }

    //构造工人数量
    private void InitWorker(CityEntityVO entityVO, ref UpgradeVO vo)
    {
        // The slider range runs from the next level's required workers up to the idle population
        // owned.
        vo.WorkerMax = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.IdlePeople);
        vo.WorkerMin = entityVO.NextLvData.Workder;
        vo.WorkerBuildSpeed = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.BuildSpeed);
    }

    //构造条件需求城堡
    private void DemandConstructBuild(CityEntityVO entityVO, ref UpgradeVO vo)
    {
        // Construction requires the castle to be at least the building's OpnLv. For example,
        // castle level 4 against OpnLv 5 fails, which sets IsLock and clears both IsEnough and
        // IsBuildEnough. This method is the only place that sets IsLock.
        CityEntity entity = CityMgr.GetEntitySingle(BuildType.Castle);
        if (entity == null)
        {
            Debuger.LogError("城堡Entity不存在");
            return;
        }

        DemandItemVO demandItemVO = new DemandItemVO();
        demandItemVO
            .SetIcon(entity.EntityVO.LvData.BuildIcon)
            .SetDemand(string.Format("{0} {1}{2}", UIUtil.XLAT(entity.EntityVO.BuildData.Name), UIUtil.XLAT("Lv"), entityVO.BuildData.OpnLv))
            .SetIsEnough(entity.EntityVO.LvData.lv < entityVO.BuildData.OpnLv ? false : true)
            .SetFunction(demandItemVO.IsEnough ? UpgradeFunction.Meet : UpgradeFunction.UnMeetBuild)
            .SetBuildType(entity.EntityVO.Type)
            .SetItemSubType(0);

        vo.DemandList.Add(demandItemVO);

        if (!demandItemVO.IsEnough)
        {
            vo.IsLock = true;
            if (vo.IsEnough)
            {
                vo.IsEnough = false;
                vo.IsBuildEnough = false;
            }
        }
    }

    //构造需求建筑
    private void DemandUpgradeBuild(CityEntityVO entityVO, ref UpgradeVO vo)
    {
        // NeedBuild holds BuildLv table ids. Each id maps to a building type and a required level.
        // Ids missing from either table are skipped without adding a row. A requirement is met
        // only when that building exists and its level is at least the required one.
        List<int> buildIDVec = entityVO.NextLvData.NeedBuild;
        for (int i = 0; i < buildIDVec.Count; i++)
        {
            BuildLvPB buildLvVO = TableDataMgr.GetTable<BuildLvTable>().GetData(buildIDVec[i]);
            if (buildLvVO == null)
            {
                continue;
            }

            BuildPB buildVO = TableDataMgr.GetTable<BuildTable>().GetData(buildLvVO.BuildType);
            if (buildVO == null)
            {
                continue;
            }

            CityEntity buildEntity = CityMgr.GetEntitySingle((BuildType)buildVO.ID, true);

            DemandItemVO demandItemVO = new DemandItemVO();
            demandItemVO
                .SetIcon(buildLvVO.BuildIcon)
                .SetDemand(string.Format("{0} {1}{2}", UIUtil.XLAT(buildVO.Name), UIUtil.XLAT("Lv"), buildLvVO.lv))
                .SetIsEnough(buildEntity != null && buildEntity.EntityVO.Level >= buildLvVO.lv ? true : false)
                .SetFunction(demandItemVO.IsEnough ? UpgradeFunction.Meet : UpgradeFunction.UnMeetBuild)
                .SetItemSubType(0)
                .SetBuildType((BuildType)buildVO.ID);

            if (!demandItemVO.IsEnough && vo.IsEnough)
            {
                vo.IsEnough = false;
                vo.IsBuildEnough = false;
            }
            vo.DemandList.Add(demandItemVO);
        }
    }

    //收集条件需求道具
    private void DemandItem(List<ItemField> itemList, ref UpgradeVO vo)
    {
        // Each listed item adds a row showing owned/needed. Every shortfall also adds its gold
        // price to NeedGold.
        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                ItemPB data = TableDataMgr.GetTable<ItemTable>().GetData(itemList[i].ItemID);
                if (data == null)
                {
                    continue;
                }
                ItemsField itemsField;
                Singleton<ServerDataMgr>.Instance.GetItemInfo(itemList[i].ItemID, out itemsField);
                // An item with no server record counts as none owned, so its demand row and its
                // gold cost are still shown.
                if (itemsField == null)
                {
                    // A fresh ItemsField supplies the count used as the owned amount when the
                    // server has no record.
                    itemsField = new ItemsField();
                }

                DemandItemVO demandItemVO = new DemandItemVO();
                demandItemVO
                    .SetIcon(data.Icon)
                    .SetOwnNum(itemsField.count)
                    .SetNeedNum(itemList[i].Count)
                    .SetDemand(DataUtil.NumberFormat(demandItemVO.OwnNum) + "/" + DataUtil.NumberFormat(itemList[i].Count))
                    .SetIsEnough(itemList[i].Count <= itemsField.count ? true : false)
                    .SetItemSubType(data.Subtypes + 1100);
                // Item subtypes are offset by 1100 above, so ItemSubType.Food to Silver (1101–1104)
                // mark the four base resources; a shortfall there gets UnMeetResEnounth, any other
                // item gets UnMeet.
                if (demandItemVO.ItemSubType >= (int)ItemSubType.Food && demandItemVO.ItemSubType <= (int)ItemSubType.Silver)
                {
                    demandItemVO.SetFunction(demandItemVO.IsEnough ? UpgradeFunction.Meet : UpgradeFunction.UnMeetResEnounth);
                }
                else
                {
                    demandItemVO.SetFunction(demandItemVO.IsEnough ? UpgradeFunction.Meet : UpgradeFunction.UnMeet);
                }
                vo.DemandList.Add(demandItemVO);

                if (!demandItemVO.IsEnough)
                {
                    // Only the missing amount is priced. For example, needing 1000 while owning
                    // 300 prices 700. Only the four base resources convert to gold.
                    DemandGold(data.ID, itemList[i].Count - itemsField.count, ref vo);
                    // IsItemEnough goes false only for a non-resource shortfall (UnMeet).
                    // Base-resource shortfalls leave it true and are reflected in NeedGold
                    // instead.
                    if (vo.IsEnough)
                    {
                        vo.IsEnough = false;
                        if (vo.IsItemEnough && (demandItemVO.Function == UpgradeFunction.UnMeet))
                        {
                            vo.IsItemEnough = false;
                        }
                    }
                }
            }
        }
    }

    //计算需要的金币
    private void DemandGold(int id, long num, ref UpgradeVO vo)
    {
        // Adds to NeedGold rather than replacing it, so the total sums over every short resource.
        // Any other item id adds 0.
        float gold = 0;
        if (id == (int)ItemBaseType.Food)
        {
            gold = Singleton<Helper>.Instance.GetFoodExchangeGoldCoin(num);
        }
        else if (id == (int)ItemBaseType.Wood)
        {
            gold = Singleton<Helper>.Instance.GetWoodExchangeGoldCoin(num);
        }
        else if (id == (int)ItemBaseType.Iron)
        {
            gold = Singleton<Helper>.Instance.GetIronExchangeGoldCoin(num);
        }
        else if (id == (int)ItemBaseType.Silver)
        {
            gold = Singleton<Helper>.Instance.GetSilverExchangeGoldCoin(num);
        }
        vo.NeedGold += gold;
    }

    //发送建筑操作消息
    private void SendBuildOperation(bool isAtOnce, int wokerNum = 0)
    {
        // Construct sends the building type and position. Upgrade sends the server id. Remove
        // chooses the resource-field dismantle request or the general one, depending on the
        // building type.
        if (upgradeVO == null)
        {
            return;
        }
        if (upgradeVO.State == BuildOperationType.Construct)
        {
            BaseProxy<CityProxy>.Instance.SendBuildHouseReq((int)upgradeVO.Type, upgradeVO.PositionID, isAtOnce, wokerNum);
        }
        else if (upgradeVO.State == BuildOperationType.Upgrade)
        {
            BaseProxy<CityProxy>.Instance.SendUpgradeHouseReq(upgradeVO.ServerID, isAtOnce, wokerNum);
            if (isAtOnce)
            {
                return;
            }
        }
        else if (upgradeVO.State == BuildOperationType.Remove)
        {
            if (CityMgr.IsResField(upgradeVO.Type))
            {
                BaseProxy<CityProxy>.Instance.SendDismantleResBuildingReq(upgradeVO.ServerID, isAtOnce);
            }
            else
            {
                BaseProxy<CityProxy>.Instance.SendDismantleBuildingReq(upgradeVO.ServerID, isAtOnce);
            }
        }
        // Every path except an immediate upgrade ends here, closing the window through the view.
        View.OnCloseBtnClick();
    }

    /// <summary>
    /// These five names must match the cases in GetSoldierTypeByFlag.
    /// </summary>
    bool IsUnlockAttr(string strName)
    {
        switch (strName)
        {
            case "UnlockCavalryLv":
            case "UnlockInfantryLv":
            case "UnlockBowmanLv":
            case "UnlockVehicleLv":
            case "UnlockTrapLv":
                {
                    return true;
                }
            default:
                break;
        }
        return false;
    }

    /// <summary>
    /// Unknown flags fall back to Cavalry. InitDescription calls this only after IsUnlockAttr has
    /// returned true.
    /// </summary>
    SoldierType GetSoldierTypeByFlag(string flag)
    {
        switch (flag)
        {
            case "UnlockCavalryLv":
                {
                    return SoldierType.Cavalry;
                }
            case "UnlockInfantryLv":
                {
                    return SoldierType.Infantry;
                }
            case "UnlockBowmanLv":
                {
                    return SoldierType.Range;
                }
            case "UnlockVehicleLv":
                {
                    return SoldierType.Chariot;
                }
            case "UnlockTrapLv":
                {
                    return SoldierType.Trap;
                }
            default:
                break;
        }
        return SoldierType.Cavalry;
    }
    #endregion
}

/// <summary>
/// View data for the window. IsEnough covers all requirements, IsBuildEnough the building
/// requirements, IsItemEnough the non-resource items, and IsLock the castle level for construction.
/// BuildTime is filled only in Remove state.
/// </summary>
public class UpgradeVO
{
    public BuildType Type { get; set; }
    public int ServerID { get; set; }
    public int PositionID { get; set; }
    public string BuildName { get; set; }
    public int Level { get; set; }
    public bool IsLock { get; set; }
    public int BuildTime { get; set; }
    public bool IsEnough { get; set; }
    public bool IsBuildEnough { get; set; }
    public bool IsItemEnough { get; set; }
    public int BuildValue { get; set; }
    public int BuildValueAssist { get; set; }
    /// <summary>
    /// Gold cost of every base-resource shortfall summed, as priced by DemandGold.
    /// </summary>
    public float NeedGold { get; set; }
    public float OwnGold { get; set; }
    public BuildOperationType State { get; set; }
    public List<string> AttributeList { get; set; }
    public List<DemandItemVO> DemandList { get; set; }
    /// <summary>
    /// Idle population owned, set by InitWorker.
    /// </summary>
    public int WorkerMax { get; set; }
    /// <summary>
    /// Workers required by the next level.
    /// </summary>
    public int WorkerMin { get; set; }
    public int WorkerBuildSpeed { get; set; }
}
