/*
 * Routes taps on the city scene and a fixed set of city, union and UI notifications to building
 * actions. Between OnRegister and OnRemove it listens to the camera manager's click event. It
 * dispatches each tapped transform by its tag and, for buildings, by the entity's current
 * CityState. The state handlers try a union help request first, then a free-completion request,
 * and otherwise move the camera and open the building's UI. The notification handlers drive each
 * entity's FSM through the harvest and production cycle, toggle help markers and swap hospital
 * effects. Entities are looked up either by position ID or by server ID, depending on the message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 城市中介者
/// 掌管具体模块：城池、建筑、帮助
/// </summary>
public class CityMediator : BaseMediator<CityMediator, MonoBehaviour>
{
    /// <summary>
    /// Passes no view component; everything below reaches the scene through singleton managers and
    /// facade notifications.
    /// </summary>
    public CityMediator() : base(null)
    {
    }

    #region 注册、生命周期事件

    /// <summary>
    /// Must stay paired with the unsubscribe in OnRemove, otherwise the camera manager keeps
    /// invoking this mediator after it has been removed.
    /// </summary>
    public override void OnRegister()
    {
        Singleton<GameCameraMgr>.Instance.OnClickEvent += OnSceneClickEvent;
    }

    public override void OnRemove()
    {
        Singleton<GameCameraMgr>.Instance.OnClickEvent -= OnSceneClickEvent;
    }

    #endregion

    #region 监听通知事件

    /// <summary>
    /// Each of the twelve names returned here has a matching case in HandleNotification; a name
    /// added here without a case falls to the default branch and is ignored.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        IList<string> intersets = new List<string>();
        // 资源田产量更新
        intersets.Add(CityPRO.NOTIFY_RES_FIELD_HARVEST);
        intersets.Add(CityPRO.NOTIFY_RES_FIELD_HARVEST_OVER);
        intersets.Add(CityPRO.NOTIFY_RES_FIELD_PRODUCT_OVER);
        // 取消建筑
        intersets.Add(BuildREQ.BUILD_CANCEL_OPERATION);
        // 拆除建筑
        intersets.Add(CityPRO.NOTIFY_DISMANTLE_BUILD);
        // 查看资源补给站
        intersets.Add(UCCMsgCmd.WB_CHAKAN);
        // 需要跳转的建筑
        intersets.Add(CityNTF.BUILD_DEMAND_JUMP);
        //UI2.0新帮助
        intersets.Add(UICityNTF.HELPBAR);
        // 接受到治疗伤兵
        intersets.Add(CityREQ.HOSPITAL_HAVE_HURT_SOLDIER);

        // 有自己建筑需要帮助
        intersets.Add(UnionNTF.UPDATE_SELF_BUILD_APPLY_HELP);
        // 移除自己建筑需要帮助
        intersets.Add(UnionNTF.REMOVE_SELF_BUILD_APPLY_HELP);
        // 有盟友需要帮助
        intersets.Add(UnionNTF.UPDATE_MEMBER_BUILD_NEED_HELP);
        return intersets;
    }

    /// <summary>
    /// The type argument passed to Receive in each case has to match the parameter of the handler
    /// it calls, for example List&lt;int&gt; of server IDs for harvest-over and BuildingVO for
    /// cancel.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case UnionNTF.UPDATE_SELF_BUILD_APPLY_HELP:
                notification.Receive<int>(HandleUpdateSelfBuildApplyHelp);
                break;
            case UnionNTF.REMOVE_SELF_BUILD_APPLY_HELP:
                notification.Receive<int>(HandleRemoveSelfBuildApplyHelp);
                break;
            case UnionNTF.UPDATE_MEMBER_BUILD_NEED_HELP:
                notification.Receive(HandleUpdateMemberBuildNeedHelp);
                break;
            case CityPRO.NOTIFY_RES_FIELD_HARVEST:
                notification.Receive<int>(HandleResFieldHarvest);
                break;
            case CityPRO.NOTIFY_RES_FIELD_HARVEST_OVER:
                notification.Receive<List<int>>(HandleResFieldHarvestOver);
                break;
            case CityPRO.NOTIFY_RES_FIELD_PRODUCT_OVER:
                notification.Receive<int>(HandleResFieldProducingOver);
                break;
            case BuildREQ.BUILD_CANCEL_OPERATION:
                notification.Receive<BuildingVO>(HandleBuildCancelOperation);
                break;
            case UCCMsgCmd.WB_CHAKAN:
                notification.Receive<CityEntityVO>(HandleWBChaKan);
                break;
            case CityPRO.NOTIFY_DISMANTLE_BUILD:
                notification.Receive<int>(HandleDismantleBuild);
                break;
            case CityNTF.BUILD_DEMAND_JUMP:
                notification.Receive<BuildType>(HandleBuildDemandJump);
                break;
            case UICityNTF.HELPBAR:
                notification.Receive(HandleHelpBarClick);
                break;
            case CityREQ.HOSPITAL_HAVE_HURT_SOLDIER:
                notification.Receive<bool>(HandleHospitalHaveHurtSoldier);
                break;
            default:
                break;
        }
    }

    #endregion

    #region 功能方法

    /// <summary>
    /// A tap with no hit transform, or one the newbie guide rejects, returns before
    /// CheckClickTarget runs. Every other tap reaches it, including one whose tag matches no
    /// branch.
    /// </summary>
    private void OnSceneClickEvent(Vector2 position, Transform tf)
    {
        if (tf == null)
        {
            return;
        }
        // 特殊点击屏蔽
        if (!Singleton<NewbieGuideDataMgr>.Instance.IsClickCityScene(tf))
        {
            return;
        }
        if (tf.tag.Equals(CityDefine.TAG_CITY_GROUND))
        {
            Vector3 worldPos = Singleton<GameCameraMgr>.Instance.ScreenPosToWorldPos(position);
            worldPos.z = -1;
            SingletonMB<EffectMgr>.Instance.PlayOnceEffect("Prefabs/Effect/Scene/City/EF_clikinfloor",
                tf, worldPos, 0.35f);
            AppFacade.Instance.SendNotification(UIConstruction.HIDE_BUILD_FUNCTION);
        }
        else if (tf.tag.Equals(CityDefine.TAG_CITY_AREA))
        {
            int positionID;
            // Area objects are named by their numeric position ID, so a transform named "12" opens
            // the construct panel for position 12. BuildType.Null means no building type is
            // preselected. A name that does not parse is skipped silently here, whereas
            // HandleClickBuildEntity logs it.
            if (int.TryParse(tf.name, out positionID))
            {
                AppFacade.Instance.SendNotification
                    <int, BuildType>(UIConstruction.SHOW_BUILD_CONSTRUCT, positionID, BuildType.Null);
                AppFacade.Instance.SendNotification(UIConstruction.HIDE_BUILD_FUNCTION);
            }
        }
        else if (tf.tag.Equals(CityDefine.TAG_CITY_AREA_GROUP))
        {
            // The forest group's own name is the notification body, so whoever receives it
            // identifies the group by that name.
            AppFacade.Instance.SendNotification<string>("on_click_forest", tf.name);
        }
        else if (tf.tag.Equals(CityDefine.TAG_CITY_BUILD) ||
            tf.tag.Equals(CityDefine.TAG_CITY_TIP))
        {
            // Tips share this path, so a tip object must carry the same numeric name as the
            // building it belongs to.
            HandleClickBuildEntity(tf.name);
        }

        // 特殊点击屏蔽
        Singleton<NewbieGuideDataMgr>.Instance.CheckClickTarget();
    }

    /// <summary>
    /// Parses the name as a position ID, for example "7" to 7, then finds that entity and branches
    /// on its state. Construct and Upgrade share one handler, and states with no case, such as
    /// Null, do nothing.
    /// </summary>
    private void HandleClickBuildEntity(string name)
    {
        int positionID;
        if (!int.TryParse(name, out positionID))
        {
            Debuger.LogError("CityBuild Name={0} To PositionID Error", name);
            return;
        }
        CityEntity entity = CityMgr.GetEntityByPID(positionID);
        if (entity == null || entity.EntityVO == null)
        {
            Debuger.LogError("建筑实例不存在");
            return;
        }
        switch (entity.EntityVO.State)
        {
            case CityState.Normal:
                HandleNoneState(entity);
                break;
            case CityState.Product:
                HandleProducingState(entity);
                break;
            case CityState.Construct:
            case CityState.Upgrade:
                HandleBuildingState(entity);
                break;
            case CityState.Dismantle:
                HandleDismantlingState(entity);
                break;
            case CityState.Harvest:
                HandleBuildHarvestState(entity.EntityVO);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 处理正常状态
    /// </summary>
    private void HandleNoneState(CityEntity entity)
    {
        // 处理帮助建筑加速
        if (entity.Help.CheckEmbassyHelpMemberState())
        {
            // Tapping a normal building while the embassy signals members needing help sends a
            // help-all request instead of opening the building.
            BaseProxy<UnionProxy>.Instance.SendHelpAllMemberReq();
        }
        else
        {
            // 显示建筑功能
            HandleShowBuildFunction(entity.EntityVO);
        }
    }

    /// <summary>
    /// 处理生产状态
    /// </summary>
    private void HandleProducingState(CityEntity entity)
    {
        // 处理自建建筑加速
        if (entity.Help.CheckBuildApplyHelp())
        {
            // A producing building that can ask for alliance help sends that request, keyed by
            // position ID, and its panel does not open on this tap.
            BaseProxy<UnionProxy>.Instance.SendApplyHelpReq(entity.EntityVO.PositionID);
        }
        else
        {
            // 显示建筑功能
            HandleShowBuildFunction(entity.EntityVO);
        }
    }

    /// <summary>
    /// 处理建造状态
    /// </summary>
    private void HandleBuildingState(CityEntity entity)
    {
        // 处理自建建筑加速
        if (entity.Help.CheckBuildApplyHelp())
        {
            // Order matters: the building's own help request wins over helping members, and both
            // win over free completion, so a single tap does at most one of these.
            BaseProxy<UnionProxy>.Instance.SendApplyHelpReq(entity.EntityVO.PositionID);
        }
        else if (entity.Help.CheckEmbassyHelpMemberState())
        {
            BaseProxy<UnionProxy>.Instance.SendHelpAllMemberReq();
        }
        else
        {
            // 处理免费建造完成
            HandleFreeCompleteBuilding(entity.EntityVO);
        }
    }

    /// <summary>
    /// 处理拆除状态
    /// </summary>
    private void HandleDismantlingState(CityEntity entity)
    {
        // 处理自建建筑加速
        if (entity.Help.CheckBuildApplyHelp())
        {
            // Dismantling checks only the building's own help request; unlike construction, it
            // does not check the embassy's help-members state.
            BaseProxy<UnionProxy>.Instance.SendApplyHelpReq(entity.EntityVO.PositionID);
        }
        else
        {
            // 处理免费建造完成
            HandleFreeCompleteBuilding(entity.EntityVO);
        }
    }

    /// <summary>
    /// 处理免费建造完成
    /// </summary>
    private void HandleFreeCompleteBuilding(CityEntityVO vo)
    {
        if (vo.IsFreeBuild)
        {
            // The free-completion request is keyed by ServerID, whereas the help requests above
            // use PositionID.
            BaseProxy<CityProxy>.Instance.SendFreeCompleteBuildingReq(vo.ServerID);
        }
        else
        {
            // 显示建筑功能
            HandleShowBuildFunction(vo);
        }
    }

    /// <summary>
    /// 显示建筑功能面板
    /// </summary>
    private void HandleShowBuildFunction(CityEntityVO vo)
    {
        // Player taps always use a smooth camera move; only HandleBuildDemandJump calls ClickBuild
        // with false.
        ClickBuild(vo, true);
    }

    /// <summary>
    /// 点击建筑
    /// </summary>
    private void ClickBuild(CityEntityVO vo, bool isSmoothTranslation)
    {
        // 移动相机
        Singleton<GameCameraMgr>.Instance.MoveToBuilding(vo.Position, isSmoothTranslation, null);
        // 建筑音效
        SingletonMB<AudioManager>.Instance.PlaySound((GameSoundEnum)vo.BuildData.Sound);
        // 未解锁显示
        if (vo.IsLocked)
        {
            // The camera move and the sound run before this branch, so a locked building still
            // gets both. The priority is locked, then a direct-function notification, then the
            // generic function panel.
            AppFacade.Instance.SendNotification<CityEntityVO>(UIConstruction.SHOW_BUILD_UNLOCK, vo);
        }
        else if (vo.BuildData != null && 
            vo.BuildData.DirectFunction != null && 
            !string.IsNullOrEmpty(vo.BuildData.DirectFunction))
        {
            // 直接打开功能
            AppFacade.Instance.SendNotification(vo.BuildData.DirectFunction);
        }
        else
        {
            // 打开建筑弹窗
            AppFacade.Instance.SendNotification<CityEntityVO>(UIConstruction.SHOW_BUILD_FUNCTION, vo);
        }
    }

    /// <summary>
    /// 处理收获状态
    /// </summary>
    private void HandleBuildHarvestState(CityEntityVO vo)
    {
        // 建筑生产队列更新
        if (CityMgr.IsBarrack(vo.Type))
        {
            // A barrack harvest is reported for the tapped building only, carrying its server ID,
            // type and position.
            AppFacade.Instance.SendNotification<int, BuildType, Vector3>(CityDefine
                .BUILD_BARRACK_HARVEST_STATE, vo.ServerID, vo.Type, vo.Position);
        }
        else if (CityMgr.IsResField(vo.Type))
        {
            // For resource fields, tapping one harvestable field reports every field of the same
            // type that is in Harvest. With three farms, two of them harvestable, a tap on either
            // one sends two notifications.
            List<CityEntity> list = CityMgr.GetEntityMulti(vo.Type);
            for (int dex = 0; dex < list.Count; dex++)
            {
                if (list[dex].EntityVO.State == CityState.Harvest)
                {
                    AppFacade.Instance.SendNotification
                        <CityEntityVO>(CityDefine.RESFIELD_HARVEST_STATE, list[dex].EntityVO);
                }
            }
        }
        // 播放收获音效
        string audio = GetHarvestAudio(vo.Type);
        // GetHarvestAudio returns null for types it has no case for, so those harvests play no
        // sound. A name missing from SoundsTable also plays nothing.
        if (!string.IsNullOrEmpty(audio))
        {
            SoundsPB soundData = TableDataMgr.GetTable<SoundsTable>()
                .GetDataByResName(audio);
            if (soundData != null)
            {
                SingletonMB<AudioManager>.Instance.PlaySound(
                    (GameSoundEnum)soundData.ID);
            }
        }
    }

    /// <summary>
    /// 处理资源田收获
    /// </summary>
    private void HandleResFieldHarvest(int positionID)
    {
        CityEntity entity = CityMgr.GetEntityByPID(positionID);
        if (entity == null)
        {
            Debuger.Log("建筑实例获取失败");
            return;
        }
        // Only a producing entity moves to Harvest, so a repeated notification for a building
        // already in Harvest changes nothing.
        if (entity.EntityVO.State == CityState.Product)
        {
            entity.FSM.ChangeState(CityState.Harvest);
        }
    }

    /// <summary>
    /// 处理资源田收获完成
    /// </summary>
    private void HandleResFieldHarvestOver(List<int> list)
    {
        // 关闭收获状态
        if (list != null)
        {
            // This list holds server IDs, not position IDs. Every entity found is forced back to
            // Product whatever its current state, while a null list or unknown IDs are skipped.
            for (int dex = 0; dex < list.Count; dex++)
            {
                CityEntity entity = CityMgr.GetEntityBySID(list[dex]);
                if (entity != null)
                {
                    entity.FSM.ChangeState(CityState.Product);
                }
            }
        }
    }

    /// <summary>
    /// 处理资源田加强生产完成
    /// </summary>
    private void HandleResFieldProducingOver(int serverID)
    {
        CityEntity entity = CityMgr.GetEntityBySID(serverID);
        if (entity == null)
        {
            Debuger.Log("建筑实例获取失败");
            return;
        }
        // Ending boosted production returns the entity to Normal, but only while it is still in
        // Product.
        if (entity.EntityVO.State == CityState.Product)
        {
            entity.FSM.ChangeState(CityState.Normal);
        }
    }

    /// <summary>
    /// 处理取消建造
    /// </summary>
    private void HandleBuildCancelOperation(BuildingVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("buildingVO 不存在");
            return;
        }
        // The cancel request needs the server-side building id, so the position ID is first mapped
        // to its BuildInfo. The main window is restored and the camera rolled back only after that
        // request has been sent.
        BuildInfo info = Singleton<ServerDataMgr>.Instance.GetBuildInfo(vo.positionID);
        if (info == null)
        {
            Debuger.LogError("BuildInfo ID={0} 不存在", vo.positionID);
            return;
        }
        BaseProxy<CityProxy>.Instance.SendCancelBuildingResp(info.id);
        AppFacade.Instance.SendNotification(UIConstruction.SHOW_MAIN_WINDOW);
        // 回滚建筑
        Singleton<GameCameraMgr>.Instance.RollBackBuilding();
    }

    /// <summary>
    /// 查看补给点
    /// </summary>
    private void HandleWBChaKan(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }
        if (vo.Type == BuildType.Depot)
        {
            // The supply view opens on the food tab, and only a Depot opens it.
            AppFacade.Instance.SendNotification<int>(CityDefine.SHOW_RES_SUPPLY, (int)ItemSubType.Food);
        }
    }

    /// <summary>
    /// 处理拆除建筑
    /// </summary>
    /// <param name="positionID"></param>
    private void HandleDismantleBuild(int positionID)
    {
        // Zero is treated as no position and ignored; any other ID moves that entity's FSM to
        // Null.
        if (positionID != 0)
        {
            CityEntity entity = CityMgr.GetEntityByPID(positionID);
            entity.FSM.ChangeState(CityState.Null);
        }
    }

    /// <summary>
    /// 处理建筑需求跳转
    /// </summary>
    private void HandleBuildDemandJump(BuildType buildType)
    {
        // Passing true selects the isMaxLv overload. An existing building of this type is opened
        // without smooth camera movement.
        CityEntity entity = CityMgr.GetEntitySingle(buildType, true);
        if (entity != null && entity.EntityVO != null)
        {
            ClickBuild(entity.EntityVO, false);
        }
        else
        {
            // With no such building, the type's table row supplies About, which picks an active
            // buildable area. The camera jumps there and the construct panel opens with this type
            // preselected. If no area is active, a localized toast is shown instead.
            BuildPB buildData = TableDataMgr.GetTable<BuildTable>().GetData((int)buildType);
            if (buildData != null)
            {
                // 选中可建造建筑组跳转
                Area area = CityMgr.GetAreaActive(buildData.About);
                if (area != null)
                {
                    Singleton<GameCameraMgr>.Instance.MoveToBuilding(area.transform.position, false, null);
                    AppFacade.Instance.SendNotification<int, BuildType>(
                        UIConstruction.SHOW_BUILD_CONSTRUCT, area.positionID, buildType);
                }
                else
                {
                    Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("NeedAvailableGroup"));
                }
            }
        }
    }

    /// <summary>
    /// Maps building types to resource names in SoundsTable; barracks, resource fields, the hall of
    /// war and the hospital are covered.
    /// </summary>
    private string GetHarvestAudio(BuildType type)
    {
        switch (type)
        {
            case BuildType.Infantry:
                return "harvest_infantry";
            case BuildType.Range:
                return "harvest_bowman";
            case BuildType.Cavalry:
                return "harvest_cavalryman";
            case BuildType.Chariot:
                return "harvest_chariot";
            case BuildType.HallOfWar:
                return "harvest_walls";
            case BuildType.Farm:
                return "harvest_farm";
            case BuildType.Sawmill:
                return "harvest_wood";
            case BuildType.SilverMine:
                return "harvest_stone";
            case BuildType.IronMine:
                return "harvest_iron";
            case BuildType.Hospital:
                return "harvest_heal";
            default:
                return null;
        }
    }

    /// <summary>
    /// 帮助君王NPC显隐
    /// </summary>
    private void HandleUpdateMemberBuildNeedHelp()
    {
        // The embassy entity owns the check that decides whether the alliance-help figure is
        // shown; without an embassy, the method logs and stops.
        CityEntity enmbassy = CityMgr.GetEntitySingle(BuildType.Embassy);
        if (enmbassy == null)
        {
            Debuger.LogError("CityProxy HandleUpdateMemberBuildNeedHelp() DaShiGuan Is Null" + BuildType.Embassy);
            return;
        }
        // 君王去帮助成员（是否有需要帮助成员）
        enmbassy.Help.CheckCtrlUnionHelpMember();
    }

    /// <summary>
    /// 有自己建筑需要帮助
    /// </summary>
    private void HandleUpdateSelfBuildApplyHelp(int positionID)
    {
        CityEntity entity = CityMgr.GetEntityByPID(positionID);
        entity.Help.CheckAddUnionHelpApply();
    }

    /// <summary>
    /// 移除自己建筑需要帮助
    /// </summary>
    private void HandleRemoveSelfBuildApplyHelp(int positionID)
    {
        // A position with no entity is ignored, so a removal that arrives after the building is
        // gone is harmless.
        CityEntity entity = CityMgr.GetEntityByPID(positionID);
        if (entity == null)
        {
            return;
        }
        entity.Help.CheckRemoveUnionHelpApply();
    }

    /// <summary>
    /// 点击帮助条
    /// </summary>
    private void HandleHelpBarClick()
    {
        Singleton<AIHelpMgr>.Instance.ProcessUIPath(AIHelpCfg.HelpBar);
    }

    /// <summary>
    /// 接受到治疗的伤兵的推送
    /// </summary>
    /// <param name="isOwn">　是否是自己的</param>
    private void HandleHospitalHaveHurtSoldier(bool isOwn)
    {
        CityEntity cityEntity = CityMgr.GetEntitySingle(BuildType.Hospital);
        if (cityEntity == null || cityEntity.EntityVO == null)
        {
            return;
        }
        // Effects are swapped only while the hospital is Normal; in any other state its current
        // effects are left as they are.
        if (cityEntity.EntityVO.State == CityState.Normal)
        {
            // For one's own wounded, the heal spark replaces the idle effect and OWN_HURT_SOLDIER
            // is broadcast. Otherwise the idle effect returns and the spark is removed, so at most
            // one of the two is added per call.
            if (isOwn)
            {
                SingletonMB<EffectMgr>.Instance.AddEffect
                    ("Prefabs/Effect/Scene/City/EF_healspark_1", cityEntity.EntityVO.EntityTrans, new Vector3(0, 0, -0.01f));
                SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/Scene/City/BuildIdle", cityEntity.EntityVO.EntityTrans);
                AppFacade.Instance.SendNotification(NotiConst.OWN_HURT_SOLDIER);
            }
            else
            {
                SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/BuildIdle", cityEntity.EntityVO.EntityTrans, new Vector3(0, 0, -1));
                SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/Scene/City/EF_healspark_1", cityEntity.EntityVO.EntityTrans);
            }
        }
    }
    #endregion
}
