/*
 * Builds the view data for barracks training and soldier details from the soldier and skill
 * tables, the hero attributes and the server's soldier list. GetTrainInfo assembles a TrainVO for
 * a barrack: building and resource fields first, then GetAttribute adds type-specific limits and
 * the unlock level, then InitTrainData builds one SoldierVO per table entry of that type. Each
 * SoldierVO is put together by InitSoldierData from base data, attributes, training costs, skills
 * and owned count. The attack, defense and health maxima and the soldier list are fields kept
 * between calls, so both InitTrainData and GetSoldierInfo results depend on the most recent
 * InitTrainData.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;


public class TrainDataMgr : Singleton<TrainDataMgr>
{
    //士兵列表
    private List<SoldierVO> _trainList = new List<SoldierVO>();
    //记录最大的攻击，防御，血量，用于计算进度条
    private int _attackMax;
    /// <summary>
    /// These maxima, with _attackMax, are recomputed by InitTrainData for the current soldier type
    /// and copied into every SoldierAttribute built afterwards; they stay 0 until the first
    /// InitTrainData.
    /// </summary>
    private int _defenseMax;
    private int _healthMax;

    public TrainVO GetTrainInfo(CityEntityVO vo)
    {
        if (vo == null)
        {
            return null;
        }
        if (CityMgr.IsBarrack(vo.Type) == false)
        {
            return null;
        }

        // Order matters below: BuildAttribute must be set before GetAttribute reads it for the
        // unlock level, and GetAttribute must set Type before InitTrainData picks soldiers by it.
        // WorkerPlusSpeed is the per-worker value times 0.01 times the worker count, e.g. 5 with 3
        // workers gives 0.15.
        TrainVO traiVO = new TrainVO();
        //基础信息
        traiVO.BaseData = new TrainBase();
        traiVO.BaseData.ServerID = vo.ServerID;
        traiVO.BaseData.CityBuildType = vo.Type;
        traiVO.BaseData.BuildName = vo.BuildData.Name;
        traiVO.BaseData.Position = vo.Position;
        //兵营属性
        traiVO.BaseData.BuildAttribute = vo.LvData.AddAttribute.Attributes;
        //拥有的资源
        traiVO.BaseData.FoodNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Food);
        traiVO.BaseData.WoodNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Wood);
        traiVO.BaseData.IronNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Iron);
        traiVO.BaseData.SilverNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Silver);
        //工人效率
        traiVO.BaseData.WorkerPlusSpeed = Singleton<Helper>.Instance.GetWorkerTrainSpeed()  * 0.01f * vo.WorkerNum;
        //点击兵营时具体的属性
        traiVO.BaseData = GetAttribute(vo.Type, traiVO.BaseData);
        //士兵信息
        traiVO.SoldierList = InitTrainData(traiVO);
        // SoldierList is null when the soldier table has no entries of the chosen type, so callers
        // get a TrainVO with base data but no soldiers.
        return traiVO;
    }

    /// <summary>
    /// 事实兵种具体属性
    /// </summary>
    /// <param name="buildType"></param>
    /// <param name="baseData"></param>
    /// <returns></returns>
    public TrainBase GetAttribute(BuildType buildType, TrainBase baseData)
    {       
        // Mutates and returns the same baseData. TrainExpendDown is set for every building type,
        // the other fields only for the five cases below, and only the HallOfWar case sets the
        // trap limit and trap total.
        baseData.TrainExpendDown = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.TrainExpendDown);
        switch (buildType)
        {
            case BuildType.Cavalry:
                baseData.Type = SoldierType.Cavalry;
                baseData.UnLockLv = GetUnLockLevel(baseData.BuildAttribute, TrainConst.UNLOCK_CAVALRY);
                baseData.TrainNumMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.CavalryTrainLimit);
                baseData.TrainSpeedUp = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.QiBingTrainSpeedup);
                break;
            case BuildType.Infantry:
                baseData.Type = SoldierType.Infantry;
                baseData.UnLockLv = GetUnLockLevel(baseData.BuildAttribute, TrainConst.UNLOCK_INFANTRY);
                baseData.TrainNumMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.InfantryTrainLimit);
                baseData.TrainSpeedUp = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.BuBingTrainSpeedup);
                break;
            case BuildType.Range:
                baseData.Type = SoldierType.Range;
                baseData.UnLockLv = GetUnLockLevel(baseData.BuildAttribute, TrainConst.UNLOCK_RANGE);
                baseData.TrainNumMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.BowmanTrainLimit);
                baseData.TrainSpeedUp = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.GongBingTrainSpeedup);
                break;
            case BuildType.Chariot:
                baseData.Type = SoldierType.Chariot;
                baseData.UnLockLv = GetUnLockLevel(baseData.BuildAttribute, TrainConst.UNLOCK_CHARIOT);
                baseData.TrainNumMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.VehicleTrainLimit);
                baseData.TrainSpeedUp = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.CheBingTrainSpeedup);
                break;
            // This building trains traps, so it also records the trap cap and the current trap
            // count summed over all trap configs.
            case BuildType.HallOfWar:
                baseData.Type = SoldierType.Trap;
                baseData.UnLockLv = GetUnLockLevel(baseData.BuildAttribute, TrainConst.UNLOCK_TRAP);
                baseData.TrainNumMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.TrapTrainLimit);
                baseData.TrainSpeedUp = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.TrapTrainSpeedup);
                baseData.TrainTrapMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.TrapLimit);
                baseData.TrainTrapTotal = GetTrapTotalNum();
                break;
            default:
                break;
        }
        return baseData;
    }

    /// <summary>
    /// 获取单个士兵详细信息
    /// </summary>
    /// <param name="configID"></param>
    /// <returns></returns>
    public SoldierVO GetSoldierInfo(int configID)
    {
        // Returns null for an ID missing from the table. Passing -1 as the unlock level makes
        // IsLock false, and the attribute maxima come from the last InitTrainData.
        SoldierPB pb = TableDataMgr.GetTable<SoldierTable>().GetData(configID);
        if (pb == null)
        {
            return null;
        }
        return InitSoldierData(pb, -1);
    }

    /// <summary>
    /// 获取某个兵种的拥有数量
    /// </summary>
    /// <param name="soldierID"></param>
    /// <returns></returns>
    public int GetSoldierTotalNum(int soldierID, bool isDismiss = false)
    {
      

        // With isDismiss only FLAG entries count; otherwise BATTLE entries are added too. E.g.
        // FLAG 10 and BATTLE 5 for the same config give 15, or 10 with isDismiss; an ID with no
        // entries gives 0.
        int total = 0;
        List<SoldierInfo> soldierList = Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst();
        //士兵状态为未锁定或出征的情况下才能统计
        List<SoldierInfo> addList = soldierList.FindAll(info =>
        {
            if (isDismiss)
            {
                return info.cfg_id == soldierID && info.soldier_state == SoldierInfo.Soldier_State.FLAG;
            }
            else
            {
                return info.cfg_id == soldierID && (info.soldier_state == SoldierInfo.Soldier_State.FLAG || info.soldier_state == SoldierInfo.Soldier_State.BATTLE);
            }
        });

        for (int i = 0; i < addList.Count; i++)
        {
            total += addList[i].num;
        }
        return total;
    }

    public int GetTrapTotalNum()
    {
        // Sums the normal owned count (FLAG and BATTLE) across every trap config, returning 0 if
        // the table has no traps.
        List<SoldierPB> pbList = TableDataMgr.GetTable<SoldierTable>().GetDataByType((int)SoldierType.Trap);
        if (pbList == null || pbList.Count == 0)
        {
            return 0;
        }
        int total = 0;
        for (int i = 0; i < pbList.Count; i++)
        {
            total += GetSoldierTotalNum(pbList[i].ID);
        }
        return total;
    }

    /// <summary>
    /// 拼装士兵列表
    /// </summary>
    /// <param name="vo"></param>
    /// <returns></returns>
    private List<SoldierVO> InitTrainData(TrainVO vo)
    {
        // Returns null without touching the list or the maxima when no table entries of this type
        // exist, so Max below never runs on an empty list.
        List<SoldierPB> pbList = TableDataMgr.GetTable<SoldierTable>().GetDataByType((int)vo.BaseData.Type);
        if (pbList == null || pbList.Count == 0)
        {
            return null;
        }
        // The returned list is this field itself, so each call clears and refills the list held by
        // any earlier TrainVO.
        _trainList.Clear();

        //计算最大的数值用于算进度条
        _attackMax = pbList.Max(x => x.Atk);
        // The maxima must be set before the loop, because InitSoldierAttribute copies them into
        // each soldier's attribute.
        _defenseMax = pbList.Max(x => x.Dee);
        _healthMax = pbList.Max(x => x.Hp);

        for (int i = 0; i < pbList.Count; i++)
        {
            SoldierVO soldierVO = InitSoldierData(pbList[i], vo.BaseData.UnLockLv);
            // Index is the soldier's position in the table's list for this type.
            soldierVO.Index = i;
            _trainList.Add(soldierVO);
        }
        return _trainList;
    }

    private SoldierVO InitSoldierData(SoldierPB pb, int unLockLv)
    {
        SoldierVO soldierVO = new SoldierVO();
        // The helpers fill separate parts of the VO; OwnNum uses the normal owned total, not the
        // dismiss-only count.
        InitSoldierBase(pb, unLockLv, ref soldierVO);
        InitSoldierAttribute(pb, ref soldierVO);
        InitTrainNeedItem(pb, ref soldierVO);
        InitSildierSkill(pb, ref soldierVO);
        soldierVO.OwnNum = GetSoldierTotalNum(pb.ID);
        return soldierVO;
    }

    private void InitSoldierBase(SoldierPB pb, int unLockLv, ref SoldierVO soldierVO)
    {
        SoldierBase baseData = new SoldierBase();
        baseData.ConfigID = pb.ID;
        baseData.Name = pb.Name;
        baseData.Icon = pb.Icon;
        baseData.Picture = pb.Picture;
        baseData.Level = pb.Lv;
        // Power rounds the table's fight value up, e.g. 12.3 becomes 13.
        baseData.Power = Mathf.CeilToInt(pb.Fight);
        baseData.TrainTime = pb.DrillConTime;
        // A negative unlock level never locks; otherwise a soldier is locked when its level
        // exceeds the unlock level, e.g. unlock 3 locks level 4 but not level 3, and unlock 0
        // locks any level above 0.
        baseData.IsLock = (unLockLv < 0 ? false : (unLockLv >= pb.Lv ? false : true));
        baseData.LockDesc = pb.Unlockedlv;
        baseData.SoldierDesc = pb.Desc;
        soldierVO.BaseData = baseData;
    }

    private void InitSoldierAttribute(SoldierPB pb, ref SoldierVO soldierVO)
    {
        SoldierAttribute att = new SoldierAttribute();
        att.Attack = pb.Atk;
        att.AttackMax = _attackMax;
        att.Defense = pb.Dee;
        att.DefenseMax = _defenseMax;
        att.Health = pb.Hp;
        att.HealthMax = _healthMax;
        att.Speed = pb.Speed;
        att.Load = pb.Load;
        att.Range = pb.AtkRange;
        att.UpKeep = pb.ConFood;
        soldierVO.Attribute = att;
    }

    private void InitTrainNeedItem(SoldierPB pb, ref SoldierVO soldierVO)
    {
        // Always holds the four resource keys, each defaulting to 0; needed items of other types
        // are ignored and a repeated type keeps its last count rather than a sum.
        Dictionary<ItemBaseType, int> needDict = new Dictionary<ItemBaseType, int>();
        needDict.Add(ItemBaseType.Food, 0);
        needDict.Add(ItemBaseType.Wood, 0);
        needDict.Add(ItemBaseType.Iron, 0);
        needDict.Add(ItemBaseType.Silver, 0);
        //需要的道具列表
        List<ItemField> needList = pb.DrillNeedItem.Items;
        for (int i = 0; i < needList.Count; i++)
        {
            ItemBaseType type = (ItemBaseType)needList[i].ItemID;
            if (needDict.ContainsKey(type))
            {
                needDict[type] = needList[i].Count;
            }
        }
        soldierVO.NeedItemDict = needDict;
    }

    private void InitSildierSkill(SoldierPB pb, ref SoldierVO soldierVO)
    {
        // Skills are added in slot order 1, 2, 3, skipping slots that GetSildierSkill rejects, so
        // the list has zero to three entries.
        List<SoldierSkill> skillList = new List<SoldierSkill>();
        SoldierSkill skillInfo1;
        if (GetSildierSkill(pb.Skill1, out skillInfo1))
        {
            skillList.Add(skillInfo1);
        }
        SoldierSkill skillInfo2;
        if (GetSildierSkill(pb.Skill2, out skillInfo2))
        {
            skillList.Add(skillInfo2);
        }
        SoldierSkill skillInfo3;
        if (GetSildierSkill(pb.Skill3, out skillInfo3))
        {
            skillList.Add(skillInfo3);
        }
        soldierVO.SkillList = skillList;
    }


    /// <summary>
    /// 获取士兵技能信息
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="skill"></param>
    /// <returns></returns>
    private bool GetSildierSkill(int skillID, out SoldierSkill skill)
    {
        // skill is assigned first so the out parameter is set even when false is returned; ID 0 is
        // rejected without a table lookup, and an ID missing from the skill table is rejected too.
        skill = new SoldierSkill();
        if (skillID == 0)
        {
            return false;
        }
        SoldierSkillPB pb = TableDataMgr.GetTable<SoldierSkillTable>().GetData(skillID);
        if (pb == null)
        {
            return false;
        }
        skill.Icon = pb.Icon;
        skill.Name = pb.Name;
        skill.Desc = pb.Desc;
        return true;
    }

    /// <summary>
    /// 如果数据为零则显示不可用，用于士兵属性
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private string CheckNullValue(float num)
    {
        return num == 0 ? "N/A" : num.ToString();
    }

    /// <summary>
    /// 士兵解锁等级，没有对应属性时为0
    /// </summary>
    /// <param name="list"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    private int GetUnLockLevel(List<AddAttributeField> list, string name)
    {
        // A null list or no attribute with that name gives 0, which InitSoldierBase treats as an
        // unlock level that locks every soldier above level 0.
        if (list == null)
        {
            return 0;
        }
        AddAttributeField data = list.Find(data1 => data1.Name == name);
        return data == null ? 0 : data.Value;
    }
}

/// <summary>
/// Result of GetTrainInfo: the barrack's base data plus its soldier list, which can be null.
/// </summary>
public class TrainVO
{
    public TrainVO()
    {

    }

    /// <summary>
    /// 建筑基础属性
    /// </summary>
    public TrainBase BaseData { get; set; }

    /// <summary>
    /// 该兵营对应的士兵列表
    /// </summary>
    public List<SoldierVO> SoldierList { get; set; }
}

/// <summary>
/// Filled in two passes: GetTrainInfo sets the building, position, resource and worker fields, then
/// GetAttribute adds the soldier type, unlock level, limits and trap fields.
/// </summary>
public class TrainBase
{
    public TrainBase()
    {

    }

    /// <summary>
    /// 训练所对应的服务器ID
    /// </summary>
    /// <value>The server I.</value>
    public int ServerID { get; set; }


    /// <summary>
    /// 所属建筑类型
    /// </summary>
    public BuildType CityBuildType { get; set; }

    /// <summary>
    /// 兵种类型
    /// </summary>
    public SoldierType Type { get; set; }

    public Vector3 Position { get; set; }

    public string BuildName { get; set; }

    /// <summary>
    /// 解锁等级
    /// </summary>
    public int UnLockLv { get; set; }

    /// <summary>
    /// 总数(-1代表无上限)
    /// </summary>
    public int TrainNumMax { get; set; }

    /// <summary>
    /// 训练速度(百分比)
    /// </summary>
    public int TrainSpeedUp { get; set; }

    /// <summary>
    /// 资源消耗
    /// </summary>
    public int TrainExpendDown { get; set; }

    /// <summary>
    /// 总数
    /// </summary>
    public int TrainTrapTotal { get; set; }

    /// <summary>
    /// 陷阱数量的上限
    /// </summary>
    public int TrainTrapMax { get; set; }


    /// <summary>
    /// 拥有的食物量
    /// </summary>
    public int FoodNum { get; set; }

    /// <summary>
    /// 拥有的木头量
    /// </summary>
    public int WoodNum { get; set; }

    /// <summary>
    /// 拥有的铁数量
    /// </summary>
    public int IronNum { get; set; }

    /// <summary>
    /// 拥有的银两数量
    /// </summary>
    public int SilverNum { get; set; }

    /// <summary>
    /// 工人效率
    /// </summary>
    /// <value>The worker plus speed.</value>
    public float WorkerPlusSpeed { get; set; }

    /// <summary>
    /// 训练所的属性
    /// </summary>
    public List<AddAttributeField> BuildAttribute { get; set; }

}
