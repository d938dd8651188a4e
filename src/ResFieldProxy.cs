/*
 * Keeps a client-side model of each unlocked resource building's stored output and sends its
 * harvest and speed-up requests. ParseArgs reads two table arguments: the harvest-alert ratio, and
 * a per-building-type list of produced item and attribute IDs. It must run before
 * UpdateResFieldData or AddModifyResInfo, because CreateResFieldData rejects any building whose
 * type is missing from that list. Built entries live in dataDic keyed by server ID. ResInc
 * advances them by elapsed seconds, caps them at capacity and raises a harvest notification. A
 * harvest response zeroes the collected entries, and SendUseBuffReq looks up a speed-up item for
 * ResBuildType and sends it for BuildID.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class ResFieldProxy : BaseProxy<ResFieldProxy>
{
    /// <summary>
    /// Fraction of capacity at or above which ResInc raises the harvest notification, set by
    /// ParseArgs; until then it is 0, so any field holding at least 1 unit notifies.
    /// </summary>
    public float ResFieldNotifyThreshold;
    /// <summary>
    /// Object ID that SendUseBuffReq puts in its request; callers set it through BuildID before
    /// sending.
    /// </summary>
    private int buildID = 70;
    /// <summary>
    /// Build type whose entry SendUseBuffReq looks up in the speed-up item argument.
    /// </summary>
    private BuildType resBuildType = BuildType.Sawmill;

    //数据集：ID - ResFieldData
    private Dictionary<int, ResFieldData> dataDic = new Dictionary<int, ResFieldData>();
    //存储产出资源建筑类型对应数据集
    private Dictionary<int, ResFieldTypeAttr> attrDic = new Dictionary<int, ResFieldTypeAttr>();

    public ResFieldProxy() { }
    
	#region property
	public CityEntityVO VO { get; set; }

    public int BuildID {
        get { return buildID; }
        set{ buildID = value; }
    }

    public BuildType ResBuildType
    {
        get { return resBuildType; }
        set { resBuildType = value; }
    }
	#endregion

    /// <summary>
    /// Binds each request type to the handler that receives its response, so harvest and buff
    /// replies are routed here.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<CollectResourceReq, CollectResourceResp>(HandleResGainResp);
        AddMapping<UseItemOfGetBuffReq, UseItemOfGetBuffResp>(HandleUseBuffResp);
    }

    /// <summary>
    /// Advances every entry by second seconds at its per-second RealSpeed and clamps it at Max.
    /// Example: Speed 3600 per hour gives RealSpeed 1, so ResInc(10) adds 10. With Max 100 and
    /// threshold 0.8, the notification carrying positionID fires once production reaches 80, and
    /// again on every later call while it stays there. Stored entries always have Max above 0,
    /// since CreateResFieldData rejects a non-positive capacity, so the ratio never divides by
    /// zero.
    /// </summary>
    public void ResInc(int second)
    {
        foreach (KeyValuePair<int, ResFieldData> KV in dataDic)
        {
            //产出递增
            KV.Value.CurProduction += KV.Value.RealSpeed * second;
            if (KV.Value.CurProduction >= KV.Value.Max)
            {
                KV.Value.CurProduction = KV.Value.Max;
            }

            //红点警示阈值
            float tmpThreshold = KV.Value.CurProduction / KV.Value.Max;
            // The CurProduction >= 1 check keeps nearly empty stores from notifying when the
            // threshold is low or still 0.
            if (tmpThreshold >= ResFieldNotifyThreshold && KV.Value.CurProduction >= 1)
            {
                AppFacade.Instance.SendNotification("notify_res_field_harvest", KV.Value.positionID);
            }
        }
    }

    /// <summary>
    /// Replaces the entry for vo.ServerID with a freshly built one. If building fails, the old
    /// entry is already removed and nothing is stored, so the field drops out of ResInc.
    /// </summary>
    public void AddModifyResInfo(CityEntityVO vo)
    {
        //有则删，没则增
        if (dataDic.ContainsKey(vo.ServerID))
        {
            dataDic.Remove(vo.ServerID);
        }
        ResFieldData data = CreateResFieldData(vo);
        if (data == null)
            return;
        dataDic.Add(vo.ServerID, data);
    }

    /// <summary>
    /// Removing an unknown server ID does nothing.
    /// </summary>
    public void RemoveResInfo(CityEntityVO vo)
    {
        if (dataDic.ContainsKey(vo.ServerID))
        {
            dataDic.Remove(vo.ServerID);
        }
    }

    /// <summary>
    /// 不考虑小镇公告影响，仅凭资源田等级得到已上阵
    /// </summary>
    /// <param name="buildLvData"></param>
    /// <returns></returns>
    public int GetCurResFieldDispatchedTopLimit(SoltaTo.PB.Table.BuildLvPB buildLvData)
    {
        // The cap on dispatched workers comes straight from the level row's worker volume.
        return buildLvData.ProduceWorkerVol;
    }

    /// <summary>
    /// Builds the production state for one building. After logging, it returns null when there is
    /// no work time info, a total time of 0 or less, no level row, or a build type absent from
    /// attrDic. It also returns null for an empty attribute list, a capacity of 0 or less, or a
    /// missing capacity or speed attribute.
    /// </summary>
    public ResFieldData CreateResFieldData(CityEntityVO vo)
    {
        ResFieldData data = new ResFieldData();
        data.ID = vo.ServerID;
        data.positionID = vo.PositionID;
        if (vo.WorkTimeInfo == null)
        {
            Debuger.LogError("ResFieldProxy id " + vo.ServerID + " no working_progress!");
            return null;
        }

        TimeInfo info = vo.WorkTimeInfo;
        if (info.TotalTime == 0)
        {
            Debuger.Log("ResFieldProxy UpdateResFieldData() id " + vo.ServerID + " totalTime is 0");
            return null;
        }
        if (info.TotalTime < 0)
        {
            Debuger.LogError("ResFieldProxy UpdateResFieldData() id " + vo.ServerID + " totalTime less than 0!");
            return null;
        }
        
        //基础产速：1个资源田每小时的基础产速， BUILD_LV
        BuildLvTable buildLvTable = TableDataMgr.GetTable<BuildLvTable>();
        // vo.ConfigID selects the level row, whose BuildType keys attrDic as filled by ParseArgs.
        BuildLvPB buildData = buildLvTable.GetData(vo.ConfigID);
        if(buildData != null)
        {
            int buildType = buildData.BuildType;
            if(attrDic.ContainsKey(buildType))
            {
                //某些资源建筑services没有attr
                bool isFindMaxAttr = false;
                bool isFindSpeedAttr = false;

                if (vo.Attributes.Count == 0)
                {
                    Debuger.Log("ResFieldProxy CreateResFieldData() attr is null! Building State is normal!");
                    return null;
                }
                // Scans all attributes for the type's capacity and speed IDs. If an ID appears
                // more than once the last match wins, and one attribute supplies both values when
                // the two IDs are equal.
                for (int i = 0; i < vo.Attributes.Count; i++)
                {
                    //最大库仓
                    if (vo.Attributes[i].id == attrDic[buildType].MaxAttrID)
                    {
                        int maxAttrValue = vo.Attributes[i].value;
                        if (maxAttrValue <= 0)
                        {
                            Debuger.LogError("ResFieldProxy UpdateResFieldData" + vo.ServerID + " Max less than 0!");
                            return null;
                        }
                        data.Max = maxAttrValue;
                        isFindMaxAttr = true;
                    }

                    //产速
                    if (vo.Attributes[i].id == attrDic[buildType].SpeedAttrID)
                    {
                        data.Speed = vo.Attributes[i].value;
                        isFindSpeedAttr = true;
                    }
                }

                //产物
                data.ProduceResID = attrDic[buildType].ProduceResItemID;

                if (!isFindMaxAttr)
                {
                    Debuger.LogError("ResFieldProxy no Find MaxAttr id : " + vo.ServerID);
                    return null;
                }
                if (!isFindSpeedAttr)
                {
                    Debuger.LogError("ResFieldProxy no Find SpeedAttr id: " + vo.ServerID);
                    return null;
                }

                //已上阵人数量
                int topLimit = GetCurResFieldDispatchedTopLimit(buildData);
                // The current worker count comes from server data by server ID; the level row only
                // gives the cap.
                int curHave = Singleton<ServerDataMgr>.Instance.GetResFieldPopulationByID(vo.ServerID);
                data.CurPopulation = curHave;
                data.ProducePopulationVol = topLimit;
                // Speed is per hour, and dividing by 3600 gives the per-second rate ResInc uses;
                // for example, 7200 per hour becomes 2 per second.
                data.RealSpeed = data.Speed / 3600f;

                //计算当前产出
                float passTime = info.PassTime;
                // Initial stock is RealSpeed times the work timer's PassTime and is not clamped
                // here; ResInc caps it at Max on its next call. Example: RealSpeed 2 and PassTime
                // 30 give 60.
                data.CurProduction = data.RealSpeed * passTime;
                return data;
            }
            else
            {
                Debuger.LogError("ResFieldProxy UpdateResFieldData() Dic no "+buildType);
            }
        }
        else
        {
            Debuger.LogError("ResFieldProxy UpdateResFieldData() id "+vo.ConfigID+" no find!");
        }
        return null;
    }

    //非加速增益：增速、库容
    //小时级
    /// <summary>
    /// 根据配置表获取基础产增速，不计增益
    /// </summary>
    public int GetBasicProduceSpeed(SoltaTo.PB.Table.BuildLvPB lvdata)
    {
        //得到正确的改变量产量速度
        string changeSpeedAttrName = string.Empty;
        // Picks which named speed attribute to read from the level row for each of the five
        // resource building types; any other type logs an error.
        switch ((BuildType)lvdata.BuildType)
        {
            case BuildType.Farm:    changeSpeedAttrName = AttrNameConst.FoodSpeed;break;
            case BuildType.Sawmill: changeSpeedAttrName = AttrNameConst.WoodSpeed; break;
            case BuildType.IronMine:changeSpeedAttrName = AttrNameConst.StoneSpeed; break;
            case BuildType.SilverMine:changeSpeedAttrName = AttrNameConst.IronSpeed; break;
            case BuildType.GoldMine:changeSpeedAttrName = AttrNameConst.GoldSpeed; break;
            default:
                {
                    Debuger.LogError("ResFieldProxy GetBasicProduceSpeed() buildType is not ResField! " + lvdata.BuildType);
                }
                break;
        }
      
        // Returns the value of the first added attribute whose name matches, or -1 when none does,
        // so callers must treat -1 as not found.
        foreach(AddAttributeField item in lvdata.AddAttribute.Attributes)
        {           
            if (item.Name.Equals(changeSpeedAttrName))
            {
                return item.Value;
            } 
        }
        return -1;
    }

    /// <summary>
    /// Rebuilds dataDic from scratch from all five resource building types. Anything stored before,
    /// including production advanced by ResInc, is discarded and recomputed from each entity's work
    /// timer.
    /// </summary>
    public void UpdateResFieldData()
    {
        dataDic.Clear();

        CreateResField(CityMgr.GetEntityMulti(BuildType.Farm));
        CreateResField(CityMgr.GetEntityMulti(BuildType.Sawmill));
        CreateResField(CityMgr.GetEntityMulti(BuildType.IronMine));
        CreateResField(CityMgr.GetEntityMulti(BuildType.SilverMine));
        CreateResField(CityMgr.GetEntityMulti(BuildType.GoldMine));
    }

    /// <summary>
    /// Skips locked entities and those CreateResFieldData rejects; Dictionary.Add throws if the
    /// same server ID appears twice across the lists.
    /// </summary>
    private void CreateResField(List<CityEntity> list)
    {
        for(int i = 0; i < list.Count; i++)
        {
            //方案：不解锁的res不计算
            if (list[i].EntityVO.IsLocked)
            {
                continue;
            }

            ResFieldData data = CreateResFieldData(list[i].EntityVO);
            if (data == null)
            {
                Debuger.LogError("ResFieldProxy UpdateResFieldData() CreateResFieldData is null!");
                continue;
            } 
            dataDic.Add(list[i].EntityVO.ServerID, data);
        }    
    }

    /// <summary>
    /// Reads the alert ratio and the per-type attribute list from the Args table. The list holds
    /// entries of the form buildType,itemID,speedAttrID,maxAttrID separated by '|'. Any missing row
    /// or unparsable value logs and returns at once. A bad ratio leaves attrDic unchanged, while a
    /// bad list entry leaves attrDic holding only the entries parsed before it.
    /// </summary>
    public void ParseArgs()
    {
        //ResFieldNotifyThreshold
        SoltaTo.PB.Table.ArgsPB tmpArgFirst = TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("res_field_notify_threshold");
        if (tmpArgFirst == null)
        {
            Debuger.LogError("ResFieldProxy ParseArgs() GetArg res_field_notify_threshold is null!");
            return;
        }
        float resultFirst = 0;
        bool isSuccFirst = float.TryParse(tmpArgFirst.Value, out resultFirst);
        if (!isSuccFirst)
        {
            Debuger.LogError("ResFieldProxy ParseArgs() GetArg res_field_notify_threshold can't convert float!");
            return;
        }
        ResFieldNotifyThreshold = resultFirst;

        //ResBuildProduces
        SoltaTo.PB.Table.ArgsPB tmpArgSec = TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("resbuild_produce_items");
        if (tmpArgSec == null)
        {
            Debuger.LogError("ResFieldProxy ParseArgs() GetArg resbuild_produce_items is null!");
            return;
        }
        // Cleared only once the list argument exists, so a missing argument keeps the previous
        // mapping.
        attrDic.Clear();
        string[] arraySec = tmpArgSec.Value.Split('|');
        foreach (string stringTwo in arraySec)
        {
            string[] arrayTwo = stringTwo.Split(',');
            // Fields after the fourth are ignored.
            if (arrayTwo.Length < 4)
            {
                Debuger.LogError("ResFieldProxy ParseArgs args is not enough 4");
                return;
            }
            int buildType = 0;
            bool result = int.TryParse(arrayTwo[0], out buildType);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy SendUseBuffReq() arrayTwo[0] can not convert to Int!");
                return;
            }

            int produceItemID = 0;
            result = int.TryParse(arrayTwo[1], out produceItemID);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy SendUseBuffReq() arrayTwo[1] can not convert to Int!");
                return;
            }
            int speedAttrID = 0;
            result = int.TryParse(arrayTwo[2], out speedAttrID);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy SendUseBuffReq() arrayTwo[2] can not convert to Int!");
                return;
            }
            int maxAttrID = 0;
            result = int.TryParse(arrayTwo[3], out maxAttrID);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy SendUseBuffReq() arrayTwo[3] can not convert to Int!");
                return;
            }
            ResFieldTypeAttr typeAttr = new ResFieldTypeAttr();
            typeAttr.ProduceResItemID = produceItemID;
            typeAttr.SpeedAttrID = speedAttrID;
            typeAttr.MaxAttrID = maxAttrID;
            // Add throws if the same build type appears twice in the list.
            attrDic.Add(buildType, typeAttr);
        }
        return;
    }

    #region Gain res
    /// <summary>
    /// Sends one collect request carrying all the given server IDs; HandleResGainResp receives the
    /// reply.
    /// </summary>
    public void SendResGainReq(List<int> idLst)
    {
        CollectResourceReq req = new CollectResourceReq();
        for (int i = 0; i < idLst.Count; i++)
        {
            req.ids.Add(idLst[i]);
        }
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// Only the IDs the server returns are cleared and announced, so fields it omits keep their
    /// local stock. A null reward is only logged, after the notification has gone out.
    /// </summary>
    private void HandleResGainResp(CollectResourceResp resp)
    {
        if (resp.ids != null)
        {
            CleanHarvestList(resp.ids);
            AppFacade.Instance.SendNotification("res_field_harvest_over", resp.ids);
        }
        else
        {
            Debuger.LogError("ResFieldProxy HandleResGainResp() resp.ids is null!");
            return;
        }

        if (resp.reward == null)
            Debuger.LogError("ResFieldProxy HandleResGainResp() resp.reward is null!");
    }

    /// <summary>
    /// For each harvested ID held in dataDic, zeroes the local stock and resets pass_time on the
    /// server build info for that building's position. IDs not in dataDic are skipped entirely.
    /// </summary>
    private void CleanHarvestList(List<int> IDLst)
    {
        ServerDataMgr serverDataMgr = Singleton<ServerDataMgr>.Instance;
        for (int i = 0; i < IDLst.Count; ++i)
        {        
            if (dataDic.ContainsKey(IDLst[i]))
            {
                dataDic[IDLst[i]].CurProduction = 0;
                CityEntity ce = CityMgr.GetEntityBySID(IDLst[i]);
                if(ce!=null && ce.EntityVO!=null)
                {
                    BuildInfo buildInfo = serverDataMgr.GetBuildInfo(ce.EntityVO.PositionID);
                    if(buildInfo!=null && buildInfo.working_progress!=null)
                    {
                        buildInfo.working_progress.pass_time = 0;
                    }
                }
            }
        }
    }
    #endregion

    #region  Switch Buff
    /// <summary>
    /// Returns how many of the type's speed-up item the player holds. It returns -1 when no item is
    /// configured for the type or the item record is missing.
    /// </summary>
    public int GetResBuffItemCountByBuildType(int resBuildType)
    {
        int itemID = GetResBuffItemIDByBuildType(resBuildType);
        if (itemID == -1)
        {
            Debuger.LogError("ResFieldProxy GetResBuffItemCountByBuildType() No Find Correct itemID");
            return -1;
        }
        ItemsField field = null;
        Singleton<ServerDataMgr>.Instance.GetItemInfo(itemID, out field);

        if (field == null)
        {
            Debuger.LogError("ResFieldProxy GetResBuffItemCountByBuildType() itemsField is null! " + itemID);
            return -1;
        }
        return field.count;
    }

    /// <summary>
    /// Scans the resbuild_upspeed_items argument, entries buildType,itemID separated by '|', and
    /// returns the first matching item ID. It returns -1 on a missing argument, no match, or a
    /// parse failure in any entry reached before the match.
    /// </summary>
    public int GetResBuffItemIDByBuildType(int resBuildType)
    {
        SoltaTo.PB.Table.ArgsPB tmpArgSec = TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("resbuild_upspeed_items");
        if (tmpArgSec == null)
        {
            Debuger.LogError("ResFieldProxy SendUseBuffReq() GetArg resbuild_produce_items is null!");
            return -1;
        }
        string[] arraySec = tmpArgSec.Value.Split('|');
        foreach (string stringTwo in arraySec)
        {
            string[] arrayTwo = stringTwo.Split(',');
            int buildType = 0;
            bool result = int.TryParse(arrayTwo[0], out buildType);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy GetResBuffItemIDByBuildType() arrayTwo[0] can not convert to Int!");
                return -1;
            }
            int itemID = 0;
            result = int.TryParse(arrayTwo[1], out itemID);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy GetResBuffItemIDByBuildType() arrayTwo[1] can not convert to Int!");
                return -1;
            }
            if (resBuildType == buildType)
            {                
                return itemID;
            }           
        }
        Debuger.LogError("ResFieldProxy GetResBuffItemIDByBuildType() No Find Matched BuildType and ItemID, buildType "+resBuildType);
        return -1;
    }


    /// <summary>
    /// Uses the current BuildID and ResBuildType, so callers set both first. The request goes out
    /// only when the type has an entry in the speed-up item list, parsed by the same rules as
    /// GetResBuffItemIDByBuildType.
    /// </summary>
    public void SendUseBuffReq()
    {
        UseItemOfGetBuffReq req = new UseItemOfGetBuffReq();
        req.object_id = BuildID;
        req.object_type = 1;

        SoltaTo.PB.Table.ArgsPB tmpArgSec = TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("resbuild_upspeed_items");              
        if (tmpArgSec == null)
        {
            Debuger.LogError("ResFieldProxy SendUseBuffReq() GetArg resbuild_produce_items is null!");
            return;           
        }
        bool isSearch = false;
        string[] arraySec = tmpArgSec.Value.Split('|');
        foreach (string stringTwo in arraySec)
        {
            string[] arrayTwo = stringTwo.Split(',');
            int buildType = 0;
            bool result = int.TryParse(arrayTwo[0], out buildType);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy SendUseBuffReq() arrayTwo[0] can not convert to Int!");
                return;
            }
            int itemID = 0;
            result = int.TryParse(arrayTwo[1], out itemID);
            if (!result)
            {
                Debuger.LogError("ResFieldProxy SendUseBuffReq() arrayTwo[1] can not convert to Int!");
                return;
            }
            if ((int)resBuildType == buildType)
            {
                req.item_id = itemID;
                isSearch = true;
                break;
            }
        }
        if (isSearch)
        {
            SendRequest(req, ConnectType.Game, true);
        }     
        else
        {
            Debuger.LogError("ResFieldProxy SendUseBuffReq() no find matched ResBuildType!");
        }
        return;
    }

    private void HandleUseBuffResp(UseItemOfGetBuffResp resp)
    {
        //nothing to do
    }
    #endregion
}
