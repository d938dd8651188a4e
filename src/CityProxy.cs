/*
 * Sends city building requests to the server and handles the replies and the building update push,
 * all bound in OnRegister. Each reply or push that carries a BuildInfo goes through
 * UpdateBuildInfo. That method stores the info in ServerDataMgr, updates the scene entity only
 * while the city scene is current, and then broadcasts notifications. The cancel, dismantle and
 * free-complete replies do nothing here; the cancel and dismantle handlers note that the visible
 * change comes with the push. Other replies only send notifications, such as one carrying the
 * building position, or call ThirdSDKMgr on a castle upgrade.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 城池相关接口请求
/// </summary>

public class CityProxy : BaseProxy<CityProxy>
{

    public override void OnRegister()
    {
        base.OnRegister();
        // Each request type is paired with its reply handler; the push listener handles building
        // updates sent by the server on its own.
        AddMapping<AllBuildReq, AllBuildResp>(HandleAllBuildResp);
        AddMapping<BuildHouseReq, BuildHouseResp>(HandleBuildHouseResp);
        AddMapping<UpgradeHouseReq, UpgradeHouseResp>(HandleUpgradeHouseResp);
        AddMapping<CancelBuildingReq, CancelBuildingResp>(HandleCancelBuildingResp);
        AddMapping<DismantleBuildingReq, DismantleBuildingResp>(HandleDismantleBuildingResp);
        AddMapping<UnDispatchedAndDismantleReq, UnDispatchedAndDismantleResp>(HandleDismantleResBuildingResp);
        AddMapping<BuildAtOnceReq, BuildAtOnceResp>(HandleBuildAtOnceResp);
        AddMapping<UseItemofSpeedUpBuildingHouseReq, UseItemofSpeedUpBuildingHouseResp>(HandleUseItemofSpeedUpBuildingHouseResp);
        AddMapping<BuildAttributeReq, BuildAttributeResp>(HandleBuildAttributeResp);
        AddMapping<FreeCompleteBuildingReq, FreeCompleteBuildingResp>(HandleFreeCompleteBuildingResp);
        AddMapping<DispatchedPeopleReq, DispatchedPeopleResp>(HandleDispatchWorkerRespResp);
        AddMapping<ClearPeopleReq, ClearPeopleResp>(HandleRevokeWorkerResp);
        AddMapping<UnlockBuildingReq, UnlockBuildingResp>(HandleUnlockBuildResp);
        AddPushListen<UpdateBuildPush>(HandleUpdateBuildPush);
    }

    /// <summary>
    /// 获取所有建筑请求
    /// </summary>
    public void SendAllBuildReq()
    {
        AllBuildReq req = new AllBuildReq();
        // Requests every building; the reply feeds each one through UpdateBuildInfo.
        SendRequest<AllBuildReq>(req);
    }

    /// <summary>
    /// 获取所有建筑回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleAllBuildResp(AllBuildResp resp)
    {
        // A null list is skipped; otherwise each building is applied in list order through
        // UpdateBuildInfo.
        List<BuildInfo> listInfo = resp.build_list;
        if (listInfo != null)
        {
            for (int i = 0; i < listInfo.Count; i++)
            {
                UpdateBuildInfo(listInfo[i]);
            }
        }
    }

    /// <summary>
    /// 修建建筑请求
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pos"></param>
    public void SendBuildHouseReq(int type, int pos, bool isAtOnce, int peopleNum)
    {
        BuildHouseReq req = new BuildHouseReq();
        req.build_type = type;
        req.build_pos = pos;
        req.people_num = peopleNum;
        req.IsAtOnce = isAtOnce;
        SendRequest<BuildHouseReq>(req);
    }

    /// <summary>
    /// 修建建筑回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleBuildHouseResp(BuildHouseResp resp)
    {
        // A reply without info only logs and changes nothing.
        if (resp.info == null)
        {
            Debuger.LogError("CityProxy HandleBuildHouseResp() resp or resp.info is null!");
            return;
        }
        // The entity is looked up by position before UpdateBuildInfo runs, so it may be null for a
        // building not yet in the scene. Castles get no position notification.
        CityEntity entity = CityMgr.GetEntityByPID(resp.info.build_position);
        if (entity != null && entity.EntityVO.Type != BuildType.Castle)
        {
            AppFacade.Instance.SendNotification<Vector3>("nav_from_chengbao", entity.EntityVO.Position);
        }

        UpdateBuildInfo(resp.info);
    }

    /// <summary>
    /// 升级建筑请求
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isAtOnce">是否立即升级</param>
    /// <param name="peopleNum"></param>
    public void SendUpgradeHouseReq(int id, bool isAtOnce, int peopleNum)
    {
        UpgradeHouseReq req = new UpgradeHouseReq();
        req.id = id;
        req.IsAtOnce = isAtOnce;
        req.people_num = peopleNum;
        SendRequest<UpgradeHouseReq>(req);
    }

    /// <summary>
    /// 升级建筑回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleUpgradeHouseResp(UpgradeHouseResp resp)
    {
        // Unlike the build reply, this one never calls UpdateBuildInfo; it only sends
        // notifications or the castle analytics call.
        if (resp.buildinfo == null)
        {
            return;
        }

        CityEntity entity = CityMgr.GetEntityByPID(resp.buildinfo.build_position);
        if (entity != null)
        {
            if (entity.EntityVO.Type != BuildType.Castle)
            {
                AppFacade.Instance.SendNotification<Vector3>("nav_from_chengbao", entity.EntityVO.Position);
            }
            else
            {
                // A castle upgrade sends ThirdSDKMgr a property map with EventName plus one key
                // per distinct type and level among all city entities, each valued 1. For example,
                // two level-3 Hospital entities and one level-5 Walls give keys Hospital_3 and
                // Walls_5.
                List<CityEntity> allCityBuildList = Singleton<CityEntityMgr>.Instance.GetAllCityEntity();

                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties.Add("EventName", "CastleLeveUp");
                foreach (CityEntity cityEntity in allCityBuildList)
                {
                    string buildKey = string.Format("{0}_{1}", cityEntity.EntityVO.Type.ToString(), cityEntity.EntityVO.Level);
                    // Repeats of the same type and level are skipped, so every value stays 1
                    // rather than counting buildings.
                    if (!properties.ContainsKey(buildKey))
                    {
                        properties.Add(buildKey, 1);
                    }
                }
                Singleton<ThirdSDKMgr>.Instance.OnCastleLevelUp(properties);
            }
        }

        Debuger.Log("建筑升级返回");
    }

    /// <summary>
    /// 取消建筑请求
    /// </summary>
    /// <param name="id"></param>
    public void SendCancelBuildingResp(int id)
    {
        CancelBuildingReq req = new CancelBuildingReq();
        req.id = id;
        SendRequest<CancelBuildingReq>(req);
    }

    /// <summary>
    /// 取消建筑回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleCancelBuildingResp(CancelBuildingResp resp)
    {
        //此处显式取消，刷新逻辑在Push中
    }


    /// <summary>
    /// 拆除建筑请求（训练还未生产的兵）
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isAtOnce">是否立即拆除</param>
    public void SendDismantleBuildingReq(int id, bool isAtOnce)
    {
        DismantleBuildingReq req = new DismantleBuildingReq();
        req.id = id;
        req.isAtOnce = isAtOnce;
        SendRequest<DismantleBuildingReq>(req);
    }

    /// <summary>
    /// 拆除建筑回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleDismantleBuildingResp(DismantleBuildingResp resp)
    {
        //显隐刷新逻辑交由push处理
    }


    /// <summary>
    /// 拆除资源类建筑,同时召回外采队伍请求接口
    /// </summary>
    /// <param name="id">建筑id</param>
    /// <param name="isAtOnce">是否是立马拆除</param>
    public void SendDismantleResBuildingReq(int id, bool isAtOnce)
    {
        UnDispatchedAndDismantleReq req = new UnDispatchedAndDismantleReq();
        req.id = id;
        req.isAtOnce = isAtOnce;
        SendRequest<UnDispatchedAndDismantleReq>(req);
    }

    /// <summary>
    /// 拆除资源建筑同时召回外采小队回复接口
    /// </summary>
    /// <param name="resp"></param>
    void HandleDismantleResBuildingResp(UnDispatchedAndDismantleResp resp)
    {
    }

    /// <summary>
    /// 建筑立即训练/升级/拆除/建造请求
    /// </summary>
    /// <param name="serverID"></param>
    public void SendBuildAtOnceReq(int serverID)
    {
        BuildAtOnceReq req = new BuildAtOnceReq();
        req.id = serverID;
        SendRequest<BuildAtOnceReq>(req);
    }

    /// <summary>
    /// 建筑立即训练/升级/拆除/建造回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleBuildAtOnceResp(BuildAtOnceResp resp)
    {
        // Only sends a notification; no building data is updated here.
        AppFacade.Instance.SendNotification("gold_coin_acce_resp");
    }

    /// <summary>
    /// 使用建造速度道具加速请求
    /// </summary>
    /// <param name="serverID"></param>
    /// <param name="propID">道具ID</param>
    /// <param name="propNum">道具数量</param>
    public void SendUseItemofSpeedUpBuildingHouseResp(int serverID, int propID, int propNum)
    {
        UseItemofSpeedUpBuildingHouseReq req = new UseItemofSpeedUpBuildingHouseReq();
        ItemsField iteminfo = new ItemsField();
        iteminfo.item_id = propID;
        iteminfo.count = propNum;
        req.id = serverID;
        // The item ID and count travel together in one ItemsField on the request.
        req.iteminfo = iteminfo;
        SendRequest<UseItemofSpeedUpBuildingHouseReq>(req);
    }

    /// <summary>
    /// 使用建造速度道具加速回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleUseItemofSpeedUpBuildingHouseResp(UseItemofSpeedUpBuildingHouseResp resp)
    {
        // As with the gold reply, only a notification is sent.
        AppFacade.Instance.SendNotification("prop_acce_resp");
    }


    /// <summary>
    /// 建筑信息更新推送
    /// </summary>
    /// <param name="resp"></param>
    void HandleUpdateBuildPush(UpdateBuildPush resp)
    {
        // A push without buildinfo is logged and dropped, with no notification.
        if (resp.buildinfo == null)
        {
            Debuger.LogError("HandleUpdateBuildPush Buildinfo Is Null");
            return;
        }

        UpdateBuildInfo(resp.buildinfo);

        // The tips notification is sent after UpdateBuildInfo, so listeners see data already
        // stored in ServerDataMgr.
        AppFacade.Instance.SendNotification<BuildInfo>("build_state_info_update_tips", resp.buildinfo);
    }


    /// <summary>
    /// 免费完成建筑升级请求
    /// </summary>
    /// <param name="id">建筑唯一id</param>
    public void SendFreeCompleteBuildingReq(int id)
    {
        FreeCompleteBuildingReq req = new FreeCompleteBuildingReq();
        req.id = id;
        SendRequest<FreeCompleteBuildingReq>(req);
    }

    /// <summary>
    /// 免费完成建筑升级回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleFreeCompleteBuildingResp(FreeCompleteBuildingResp resp)
    {
    }

    void UpdateBuildInfo(BuildInfo info)
    {
        // Logs the raw state and both progress values of every applied update.
        Debuger.Log("State=" + info.build_state + " buildProgress=" + info.building_progress + " workProgress=" + info.working_progress);

        // Server data is updated first and in any scene, so stored state stays current while the
        // city scene is not loaded.
        Singleton<ServerDataMgr>.Instance.UpdateBuildInfo(info);

        // The entity update and forced component refresh run only while the current scene is the
        // city; the notifications below are sent in every scene.
        if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
        {
            CityMgr.UpdateEntity(info);
            CityMgr.ForceRefreshComponent();
        }
        AppFacade.Instance.SendNotification<BuildInfo>("UpdateBuildInfo", info);

        // Sent for every building update, whatever the building's type.
        AppFacade.Instance.SendNotification<BuildInfo>("toast_heal_finish", info);
    }

    /// <summary>
    /// 请求建筑属性
    /// </summary>
    /// <param name="buildID"></param>
    public void SendQueryBuildAttrReq(int buildID)
    {
        BuildAttributeReq req = new BuildAttributeReq();
        req.id = buildID;
        SendRequest<BuildAttributeReq>(req);
    }

    /// <summary>
    /// 请求建筑属性回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleBuildAttributeResp(BuildAttributeResp resp)
    {
        // Replies without attributes are logged and not forwarded; otherwise the whole reply is
        // passed on as query_build_attr.
        if (resp.attributes == null)
        {
            Debuger.LogError("CityProxy HandleQueryBuildAttrResp() attributes is null!");
            return;
        }

        AppFacade.Instance.SendNotification<BuildAttributeResp>("query_build_attr", resp);
        Debuger.Log("CityProxy HandleBuildAttributeResp() BuildingID : " + resp.id);
    }


    /// <summary>
    /// 派遣奴隶给采集建筑
    /// </summary>
    /// <param name="serverID"></param>
    /// <param name="num"></param>
    public void SendDispatchWorkerReq(int serverID, int num)
    {
        DispatchedPeopleReq request = new DispatchedPeopleReq();
        request.build_id = serverID;
        request.people = num;
        SendRequest<DispatchedPeopleReq>(request);
    }

    /// <summary>
    /// 派遣奴隶给采集建筑回复
    /// </summary>
    void HandleDispatchWorkerRespResp(DispatchedPeopleResp resp)
    {
        // Population and next active time are stored by server ID before any notification is sent.
        Singleton<ServerDataMgr>.Instance.UpdateResFieldPopulationByID(resp.build_id, resp.cur_people, resp.next_active_time);

        //根据服务器ID获取场景中的指定建筑
        CityEntity out_res_field_scene_obj = CityMgr.GetEntityBySID(resp.build_id);
        // The position notification is sent only if both the entity and its VO are found.
        if (out_res_field_scene_obj != null && out_res_field_scene_obj.EntityVO != null)
        {
            AppFacade.Instance.SendNotification<Vector3>("nav_from_chengbao", out_res_field_scene_obj.EntityVO.Position);
        }
    }

    /// <summary>
    /// 召回奴隶请求
    /// </summary>
    /// <param name="category"></param>
    public void SendRevokeWorkerReq(int category)
    {
        ClearPeopleReq request = new ClearPeopleReq();
        request.category = category;
        SendRequest<ClearPeopleReq>(request);
    }

    /// <summary>
    /// 召回奴隶回复
    /// </summary>
    void HandleRevokeWorkerResp(ClearPeopleResp resp)
    {
        // The toast is shown for every category, before the category check.
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("OneKeyRecallCompleted"));

        // Category 2 also calls ZeroResFieldPopulationLst and sends update_res_field_data; other
        // categories only show the toast.
        if (resp.category == 2)
        {
            Singleton<ServerDataMgr>.Instance.ZeroResFieldPopulationLst();
            AppFacade.Instance.SendNotification("update_res_field_data");
        }
    }

    /// <summary>
    /// 解锁建筑的请求
    /// </summary>
    /// <param name="serverID"></param>
    /// <param name="itemID"></param>
    /// <param name="itemNum"></param>
    public void SendUnlockBuildReq(int serverID, int itemID, int itemNum)
    {
        UnlockBuildingReq req = new UnlockBuildingReq();
        req.id = serverID;
        req.item_id = itemID;
        req.num = itemNum;
        // Uses the inferred generic argument, equivalent to the explicit form used by the other
        // senders.
        SendRequest(req);
    }
    /// <summary>
    /// 解锁建筑的回复
    /// </summary>
    /// <param name="resp"></param>
    void HandleUnlockBuildResp(UnlockBuildingResp resp)
    {
        // The unlock reply only logs its id; no building data is updated here.
        Debuger.Log("收到解锁回复" + resp.id);
    }
}
