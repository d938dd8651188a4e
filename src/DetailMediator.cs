/*
 * Shows the detail and level-table windows for a city building. An "xiangqing" notification
 * carrying a CityEntityVO is turned into a BuildingVO and stored in buildingVO. That building's
 * server attributes are then requested through CityProxy. The "query_build_attr" reply is matched
 * against the stored building, combined with the Build, BuildLv and Attribute tables into a
 * BuildingDetailBuilder, and sent out as "showCommonBuildingDetailWin". The detail window calls
 * back here for back, more-info and remove, and the remove action branches on the state the reply
 * handler wrote into buildingVO. "show_more_info" skips the server query and opens the per-level
 * table directly.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class DetailMediator : BaseMediator<DetailMediator, MonoBehaviour>//激活详情
{
    /// <summary>
    /// The building currently shown. Each show request replaces it, and the reply handler and every
    /// window callback read it when they run. A later request therefore also changes what callbacks
    /// of an earlier window act on.
    /// </summary>
    private BuildingVO buildingVO;
    public DetailMediator() : base(null)
    { }
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("query_build_attr");
        list.Add("show_more_info");
        list.Add("xiangqing");


        return list;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "query_build_attr":
                notification.Receive<BuildAttributeResp>(HandleQueryBuildAttr);
                break;
            case "show_more_info":
                notification.Receive<BuildingVO>(HandleShowMoreInfo);
                break;
            case "xiangqing":
                notification.Receive<CityEntityVO>(HandleWBXiangQing);
                break;
        }
    }

    void HandleShowMoreInfo(BuildingVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("DetailMediator HandleShowBuildingDetail() vo is null!");
            return;
        }

        buildingVO = vo;
        ShowMoreInfoWin();
    }

    /// <summary>
    /// The building is stored before the query is sent because the reply is accepted only when
    /// resp.id equals this buildID. The window itself is built later, in HandleQueryBuildAttr.
    /// </summary>
    void HandleShowBuildingDetail(BuildingVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("DetailMediator HandleShowBuildingDetail() vo is null!");
            return;
        }

        buildingVO = vo;
        BaseProxy<CityProxy>.Instance.SendQueryBuildAttrReq(vo.buildID);
    }

    private void HandleWBXiangQing(CityEntityVO vo) //从世界打开主城建筑详情
    {
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }
        // Copies only the fields the detail flow reads. state is not set here;
        // HandleQueryBuildAttr fills it in once the attribute reply arrives.
        BuildingVO buildVO = new BuildingVO();
        buildVO.buildID = vo.ServerID;
        buildVO.buildLv = vo.Level;
        buildVO.buildType = vo.LvData.BuildType;
        buildVO.positionID = vo.PositionID;
        buildVO.position = vo.Position;
        HandleShowBuildingDetail(buildVO);
    }

    void MoreInfoWinCloseFunc()
    {
        AppFacade.Instance.SendNotification("closeCommonMoreInfoWin");
    }

    void BuildingDetailCloseFunc()
    {
        Singleton<GameCameraMgr>.Instance.RollBackBuilding();
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }

    void BuildingDetailMoreInfoFunc()
    {
        ShowMoreInfoWin();
    }

    /// <summary>
    /// Remove button of the detail window; the action depends on the buildingVO.state chosen in
    /// HandleQueryBuildAttr. Remove opens the build flow with a new VO that carries only the
    /// position and the Remove state. CancelRemove cancels at once, and CancleUpgrade first asks
    /// for confirmation. Any other state does nothing.
    /// </summary>
    void BuildingDetailRemoveFunc()
    {

        if (buildingVO.state == BuildOperationType.Remove)
        {
            BuildingVO buildVO = new BuildingVO();
            buildVO.positionID = buildingVO.positionID;
            buildVO.position = buildingVO.position;
            buildVO.state = BuildOperationType.Remove;
            AppFacade.Instance.SendNotification("ShowBuildUpgrade", buildVO);
        }
        else if (buildingVO.state == BuildOperationType.CancelRemove)
        {
            AppFacade.Instance.SendNotification("BUILD_CANCEL_OPERATION", buildingVO);
        }
        else if (buildingVO.state == BuildOperationType.CancleUpgrade)
        {
            CancelUpgradeWindow win = Singleton<UIMgr>.Instance.PushUI<CancelUpgradeWindow>("Prefabs/UI/Panel/MessageBox/CancelUpgrade Panel", UIMgr.Layer.UI);
            CityEntity entity = CityMgr.GetEntityByPID(buildingVO.positionID);
            if (entity == null)
            {
                Debuger.LogError("entity ID=" + buildingVO.positionID + "不存在");
                return;
            }
            // Reads the next level's row (LvData.NextID) of the live entity, so the confirmation
            // lists the ConItem items of the level being upgraded to.
            BuildLvPB buildLv = TableDataMgr.GetTable<BuildLvTable>().GetData(entity.EntityVO.LvData.NextID);
            if (buildLv == null)
            {
                Debuger.LogError("BuildLvPB ID=" + entity.EntityVO.LvData.NextID + "不存在");
                return;
            }
            List<ItemField> itemList = buildLv.ConItem.Items;
            win.InitWindow(itemList);
            // The cancel notification is sent only when the player confirms in this window.
            win.OnConfirm = OnCancelUpgradeConfirm;
        }
    }

    void OnCancelUpgradeConfirm()
    {
        AppFacade.Instance.SendNotification("BUILD_CANCEL_OPERATION", buildingVO);
    }

    /// <summary>
    /// Scratch string for the attribute line being built in HandleQueryBuildAttr; between calls it
    /// only holds the last line.
    /// </summary>
    string strTmp;
    void HandleQueryBuildAttr(BuildAttributeResp resp)
    {
        // Drops replies for another building, or replies that arrive before any building was
        // chosen, so a late reply cannot overwrite a newer request.
        if (buildingVO == null || buildingVO.buildID != resp.id)
        {
            return;
        }

        //get serverdata
        List<AttrKV> attributes = resp.attributes;
        // Server attribute values keyed by attribute id. Ids in the reply must be unique, because
        // Dictionary.Add throws on a repeated id.
        Dictionary<int, int> dictAttrValue = new Dictionary<int, int>();
        for (int i = 0; i < attributes.Count; i++)
        {
            dictAttrValue.Add(attributes[i].id, attributes[i].value);
        }

        #region 对详细信息界面的显示逻辑设置
        BuildingDetailBuilder detailBuilder = new BuildingDetailBuilder();
        detailBuilder.Position = this.buildingVO.position;
        detailBuilder.BackCallbackFunc = BuildingDetailCloseFunc;
        detailBuilder.MoreInfoCallbackFunc = BuildingDetailMoreInfoFunc;
        detailBuilder.RemoveCallbackFunc = BuildingDetailRemoveFunc;

        // The server state of the building at this position decides which operation button is
        // offered below. Without it, or without the Build or BuildLv row, no window is sent.
        BuildInfo buildInfo = Singleton<ServerDataMgr>.Instance.GetBuildInfo(buildingVO.positionID);
        if (buildInfo == null)
        {
            Debuger.LogError("DetailMediator HandleQueryBuildAttr() buildInfo is null!buildID : " + buildingVO.positionID);
            return;
        }

        BuildPB buildPB = TableDataMgr.GetTable<BuildTable>().GetData(buildingVO.buildType);
        if (buildPB == null)
        {
            Debuger.LogError("DetailMediator HandleQueryBuildAttr() BuildPB is null! buildingType : " + buildingVO.buildType);
            return;
        }

        detailBuilder.StrDesc = UIUtil.XLAT(buildPB.Txt);
        detailBuilder.TitleKey = buildPB.Name;
        detailBuilder.StrTitle = UIUtil.XLAT(buildPB.Name);
        detailBuilder.StrLevel = "Lv" + buildingVO.buildLv;

        BuildLvPB lvData = TableDataMgr.GetTable<BuildLvTable>().GetDataByTypeAndLv(buildingVO.buildType, buildingVO.buildLv);
        if (lvData == null)
        {
            Debuger.LogError("DetailMediator HandleQueryBuildAttr() lvData is null! buildingType : " + buildingVO.buildType + " Lv : " + buildingVO.buildLv);
            return;
        }
        // Idle buildings, and resource fields that are producing, get Remove only when the Build
        // row has Dismantle equal to 1. A building in BUILDING gets CancleUpgrade only above level
        // 0, so a level-0 one falls through to Null. A dismantling one gets CancelRemove. Example:
        // a producing resource field with Dismantle 1 gets Remove.
        if (buildInfo.build_state == BuildInfo.BuildState.NONE_BUILD_STATE || (CityMgr.IsResField((BuildType)buildPB.ID) && buildInfo.build_state == BuildInfo.BuildState.PRODUCING))
        {
            detailBuilder.detailType = buildPB.Dismantle == 1 ? BuildOperationType.Remove : BuildOperationType.Null;
        }
        else if (buildInfo.build_state == BuildInfo.BuildState.BUILDING && lvData.lv > 0)
        {
            detailBuilder.detailType = BuildOperationType.CancleUpgrade;
        }
        else if (buildInfo.build_state == BuildInfo.BuildState.DISMANTLING)
        {
            detailBuilder.detailType = BuildOperationType.CancelRemove;
        }
        else
        {
            detailBuilder.detailType = BuildOperationType.Null;
        }
        // Saved on the VO so the remove callback, which runs later, acts on the same choice the
        // window showed.
        buildingVO.state = detailBuilder.detailType;
        #endregion
        #region 配表的属性以及说明,只显示，无动态变化

        int buildType = this.buildingVO.buildType;

        int buildLv = this.buildingVO.buildLv;
        // Description keys from BaseInforDesc come first, each translated into its own line.
        List<string> lstDesc = this.GetBasicDescribes(buildType, buildLv);
        if (lstDesc != null && lstDesc.Count > 0)
        {
            foreach (string key in lstDesc)
            {
                detailBuilder.Add(UIUtil.XLAT(key));
            }
        }
        // Then one line per attribute named in BaseBuildInfor. A missing Attribute row or a
        // missing server value aborts the whole window, not just that line.
        List<AddAttributeField> lstAttribute = GetBasicAttributes(buildType, buildLv);
        if (lstAttribute != null && lstAttribute.Count > 0)
        {
            foreach (AddAttributeField attribute in lstAttribute)
            {
                AttributePB attributePB = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(attribute.Name);
                if (attributePB == null)
                {
                    Debuger.LogError("DetailMediator HandleQueryBuildAttr() No Find Attr By Name!" + lvData.ID + " " + attribute.Name);
                    return;
                }

                if (!dictAttrValue.ContainsKey(attributePB.ID))
                {
                    Debuger.LogError("DetailMediator HandleQueryBuildAttr() No Find Correct Data!" + lvData.ID + " " + attributePB.ID);
                    return;
                }
                // The table value is the base, and the server total minus it is shown as a bonus.
                // Example: table 500 and server 650 give 500 followed by + 150. With server 500
                // the bonus part is left out, and BuildPower never gets one.
                int value = attribute.Value;
                int servervalue = dictAttrValue[attributePB.ID] - value;
                string key = UIUtil.XLAT(attributePB.Name);
                if (attributePB.IsPercent == 0)
                {
                    // The bracketed hex codes open a color and [-] closes it, so the name, base
                    // value and bonus each get their own color.
                    this.strTmp = "[F5F0B7]" + key + "：[-][D25555]" + DataUtil.NumberFormat(value) + "[-]";
                    if (servervalue != 0 && !attributePB.Index.Equals("BuildPower"))
                    {
                        this.strTmp = this.strTmp + "[30d78b] + " + DataUtil.NumberFormat(servervalue) + "[-]";
                    }
                }
                else
                {
                    // Percent attributes are stored in units of 1/10000: 1250 becomes 0.125 and
                    // prints as 12.5 percent with one decimal. The exact sign and spacing follow
                    // the current culture.
                    this.strTmp = "[F5F0B7]" + key + "：[-][D25555]" + string.Format("{0:P1}", value / 10000f) + "[-]";
                    if (servervalue != 0 && !attributePB.Index.Equals("BuildPower"))
                    {
                        this.strTmp = this.strTmp + "[30d78b] + " + string.Format("{0:P1}", servervalue / 10000f) + "[-]";
                    }
                }
                detailBuilder.Add(this.strTmp);
            }
        }
        #endregion

        //显示建筑详细属性
        AppFacade.Instance.SendNotification("showCommonBuildingDetailWin", detailBuilder);
    }


    /// <summary>
    /// Builds a header row of Grade, the current level's MoreBuildInfor attribute names and its
    /// MoreInforDesc keys. It then adds one row per level from 1 to the cap. Columns match only by
    /// position, so every level is expected to list the same attributes in the current level's
    /// order. An unknown attribute name aborts without showing anything.
    /// </summary>
    void ShowMoreInfoWin()//显示左上更多
    {
        MoreInfoBuilder builder = new MoreInfoBuilder();
        builder.CloseCallbackFunc = MoreInfoWinCloseFunc;

        BuildPB buildPB = TableDataMgr.GetTable<BuildTable>().GetData(buildingVO.buildType);
        if (buildPB == null)
        {
            Debuger.LogError("DetailMediator BuildingDetailMoreInfoFunc() BuildPB is null! buildingType " + buildingVO.buildType);
            return;
        }
        builder.StrTitle = UIUtil.XLAT(buildPB.Name);
        builder.positionID = buildingVO.positionID;
        builder.StrChildTitle = UIUtil.XLAT(buildPB.Name) + " " + UIUtil.XLAT("Grade") + buildingVO.buildLv;
        builder.StrDesc = UIUtil.XLAT(buildPB.Txt);

        int buildType = buildingVO.buildType;
        // Level cap of the table: 30, or BuildWallType.LVMAX for the wall. A level without a
        // BuildLv row yields a row holding only the level number and blank description cells.
        int maxLv = 30;
        maxLv = buildType == (int)BuildType.Wall ? (int)BuildWallType.LVMAX : maxLv;


        int buildLv = buildingVO.buildLv;
        List<AddAttributeField> lstAttribute = null;
        Dictionary<string, string> dictDesc = null;
        #region 表头
        lstAttribute = GetMoreAttributes(buildType, buildLv);
        dictDesc = GetMoreDescribes(buildType, buildLv);
        MoreInfoItem item = new MoreInfoItem();
        item.Add(UIUtil.XLAT("Grade"));
        if (lstAttribute != null && lstAttribute.Count > 0)
        {
            foreach (AddAttributeField attri in lstAttribute)
            {
                AttributePB attributePB = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(attri.Name);
                if (attributePB == null)
                {
                    Debuger.LogError("DetailMediator BuildingDetailMoreInfoFunc() data is null! attr name : " + attri.Name);
                    return;
                }
                item.Add(UIUtil.XLAT(attributePB.Name));
            }
        }
        if (dictDesc != null && dictDesc.Count > 0)
        {
            foreach (string key in dictDesc.Keys)
            {
                item.Add(UIUtil.XLAT(key));
            }
        }
        builder.Add(item);
        #endregion
        #region 表格数据
        for (int maxlv = maxLv, i = 1; i <= maxlv; i++)
        {
            item = new MoreInfoItem();
            item.Add(i.ToString());

            // Each row reads its own level's BuildLv row, while the column set comes from the
            // current level's header.
            List<AddAttributeField> lstLvAttribute = GetMoreAttributes(buildType, i);
            Dictionary<string, string> dictLvDesc = GetMoreDescribes(buildType, i);
            if (lstLvAttribute != null && lstLvAttribute.Count > 0)
            {
                foreach (AddAttributeField attribute in lstLvAttribute)
                {
                    AttributePB attributePB = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(attribute.Name);
                    if (attributePB == null)
                    {
                        Debuger.LogError("DetailMediator ShowMoreInfoWin() No Find data! " + attribute.Name);
                        return;
                    }

                    if (attributePB.IsPercent == 0)
                    {
                        item.Add(DataUtil.NumberFormat(attribute.Value));
                    }
                    else
                    {
                        item.Add(string.Format("{0:P1}", attribute.Value / 10000f));
                    }
                }
            }
            if (dictLvDesc != null && dictLvDesc.Count > 0)
            {
                foreach (KeyValuePair<string, string> kv in dictLvDesc)
                {
                    item.Add(UIUtil.XLAT(kv.Value));
                }
            }
            else//补足占位符
            {
                // One empty cell per header description key keeps later columns aligned when this
                // level has no descriptions.
                if (dictDesc != null)
                {
                    for (int j = 0; j < dictDesc.Count; j++)
                        item.Add(string.Empty);
                }
            }
            // Highlights the row of the building's current level; a level above the cap leaves no
            // row selected.
            if (buildingVO.buildLv == i)
            {
                item.BSelected = true;
            }
            builder.Add(item);
        }

        AppFacade.Instance.SendNotification("showCommonMoreInfoWin", builder);
        #endregion

    }


    /// <summary>
    /// Resolves BaseBuildInfor, a '|'-separated list of attribute names, into the matching
    /// AddAttribute entries of the same BuildLv row, in list order. Names are compared after
    /// trimming, so "A | B" finds A and B. One unknown name makes the whole result null rather than
    /// partial, and an empty field also gives null.
    /// </summary>
    private List<AddAttributeField> GetBasicAttributes(int buildType, int buildLv)
    {
        BuildLvPB lvPB = TableDataMgr.GetTable<BuildLvTable>().GetDataByTypeAndLv(buildType, buildLv);
        if (lvPB == null || string.IsNullOrEmpty(lvPB.BaseBuildInfor))
        {
            return null;
        }

        string[] array = lvPB.BaseBuildInfor.Split('|');
        if (array == null || array.Length == 0)
        {
            Debuger.LogError(string.Format("DetailMediator GetBasicAttributes BaseBuildInfor:{0} has invalid format! Supposed to be like xxx|yyy...", lvPB.BaseBuildInfor));
            return null;
        }

        List<AddAttributeField> lstTmp = new List<AddAttributeField>();
        foreach (string attr in array)
        {
            AddAttributeField res = lvPB.AddAttribute.Attributes.Find(x =>
            {
                return x.Name.Trim() == attr.Trim();
            });
            if (res == null)
            {
                Debuger.LogError(string.Format("DetailMediator GetBasicAttributes [AddAttribute] is supposed to have configed attribute:{0}! Check the BuildLv excel file!", attr));
                return null;
            }
            lstTmp.Add(res);
        }
        return lstTmp;
    }

    /// <summary>
    /// Returns the BaseInforDesc keys untranslated. Empty segments, as in "a||b", stay in the list
    /// as empty strings.
    /// </summary>
    private List<string> GetBasicDescribes(int buildType, int buildLv)
    {
        BuildLvPB lvPB = TableDataMgr.GetTable<BuildLvTable>().GetDataByTypeAndLv(buildType, buildLv);
        if (lvPB == null || string.IsNullOrEmpty(lvPB.BaseInforDesc))
        {
            return null;
        }
        string[] array = lvPB.BaseInforDesc.Split('|');

        if (array == null || array.Length == 0)
        {
            Debuger.LogError(string.Format("DetailMediator BaseInforDesc BaseInforDesc:{0} has invalid format! Supposed to be like xxx|yyy...", lvPB.BaseInforDesc));
            return null;
        }

        List<string> lstTmp = new List<string>();
        lstTmp.AddRange(array);
        return lstTmp;
    }

    /// <summary>
    /// Same resolution as GetBasicAttributes, but over MoreBuildInfor; the per-level table uses it
    /// for both header and rows.
    /// </summary>
    private List<AddAttributeField> GetMoreAttributes(int buildType, int buildLv)
    {
        BuildLvPB lvPB = TableDataMgr.GetTable<BuildLvTable>().GetDataByTypeAndLv(buildType, buildLv);
        if (lvPB == null || string.IsNullOrEmpty(lvPB.MoreBuildInfor))
        {
            return null;
        }

        string[] array = lvPB.MoreBuildInfor.Split('|');
        if (array == null || array.Length == 0)
        {
            Debuger.LogError(string.Format("DetailMediator GetBasicAttributes BaseBuildInfor:{0} has invalid format! Supposed to be like xxx|yyy...", lvPB.MoreBuildInfor));
            return null;
        }

        List<AddAttributeField> lstTmp = new List<AddAttributeField>();
        foreach (string attr in array)
        {
            AddAttributeField res = lvPB.AddAttribute.Attributes.Find(x =>
            {
                return x.Name.Trim() == attr.Trim();
            });
            if (res == null)
            {
                Debuger.LogError(string.Format("DetailMediator GetBasicAttributes [AddAttribute] is supposed to have configed attribute:{0}! Check the BuildLv excel file!", attr));
                return null;
            }
            lstTmp.Add(res);
        }
        return lstTmp;
    }

    /// <summary>
    /// Turns MoreInforDesc into key-to-text pairs, keeping the first value of a repeated key and
    /// only logging the rest. Returns null when the row or its entries are missing or empty, which
    /// the table treats as a level without descriptions.
    /// </summary>
    private Dictionary<string, string> GetMoreDescribes(int buildType, int buildLv)
    {
        BuildLvPB lvPB = TableDataMgr.GetTable<BuildLvTable>().GetDataByTypeAndLv(buildType, buildLv);
        if (lvPB == null || lvPB.MoreInforDesc == null || lvPB.MoreInforDesc.Infors == null || lvPB.MoreInforDesc.Infors.Count == 0)
        {
            return null;
        }

        Dictionary<string, string> dicTmp = new Dictionary<string, string>();
        foreach (KvString kv in lvPB.MoreInforDesc.Infors)
        {
            if (!dicTmp.ContainsKey(kv.Key))
            {
                dicTmp.Add(kv.Key, kv.Value);
            }
            else
            {
                Debuger.LogError(string.Format("DetailMediator GetMoreDescribes IGNORED duplicated key:{0}! Check the BuildLv excel!", kv.Key));
            }
        }

        return dicTmp;
    }
}
