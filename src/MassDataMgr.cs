/*
 * Singleton store and model builder for mass fights and fight records. It keeps an ordered list of
 * fight logs that ResetFightRecord clears and AddFightRecordData appends to, a page counter read
 * by the record window, and the server's current FightingReport list. Its builders turn one
 * FightingReport into the models used by the mass rows and the detail screen. Each builder decides
 * which side belongs to the user through CheckAtkIsMember, which compares only the first
 * attacker's union with UserDataMgr's union ID. The recall item ID is read from the args table and
 * kept once a lookup succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MassDataMgr : Singleton<MassDataMgr>
{
    #region 字段集合
    private List<int> mTimeLst;
    
    private List<FigthingLog> mFightRecordLst;
    public Dictionary<int, GameObject> Dict;
    #endregion
    #region 构造函数
    public MassDataMgr()
    {
        // Fixed values that TimeLst exposes as this same list instance.
        mTimeLst                    = new List<int>{1, 3, 5, 10};
        mFightRecordLst           = new List<FigthingLog>();

        Dict = new Dictionary<int, GameObject>();
    }
    #endregion

    #region 属性集合

    public bool IsShowMassDetailFromMap { get; set; }

    public int MassIDFromMap { get; set; }

    /// <summary>
    /// In this class only ResetFightRecord writes this value, and FightRecordWnd.RefreshView reads
    /// it.
    /// </summary>
    public int CurFightRecordPage { get; set; }
    public int MassRecallItemID
    {
        get
        {
            // Zero doubles as "not loaded", so the table lookup and parse repeat on every read
            // until they yield a non-zero ID. A configured value of 0 is never cached.
            if (mMassRecallItemID == 0)
            {
                ArgsPB Args = TableDataMgr.GetTable<ArgsTable>().GetDataByName("recall_group_cfg_id");
                if (Args == null)
                {
                    Debuger.LogError("MassDataMgr No Find Recall Item ID");
                    return 0;
                }
                int RecallItemCfgID;

                // Args.Value is text, so "2001" parses to 2001. A non-numeric value logs an error
                // and returns 0 without caching.
                if (!int.TryParse(Args.Value, out RecallItemCfgID))
                {
                    Debuger.LogError("MassDataMgr No Find Recall Parse Fail! {0}", Args.Value);
                        return 0;
                }
                mMassRecallItemID = RecallItemCfgID;
            }
            return mMassRecallItemID;
        }
        private set { }
    }

    /// <summary>
    /// Backing cache for MassRecallItemID. Because it is public, writing it directly changes what
    /// the getter returns.
    /// </summary>
    public int mMassRecallItemID;

    public int MassRecallItemCount
    {
        get
        {

            ItemsField Data;
            // Fetches the player's held item record for the recall item and returns its count
            // field.
            Singleton<ServerDataMgr>.Instance.GetItemInfo(MassRecallItemID, out Data);
            return Data.count;
        }
        private set { }
    }

    public int MassRecallItemPrice
    {
        get
        {
            // Lookup chain: the item row gives a ShopID, the shop row gives NeedItem, and
            // NeedItem's Count is returned. A missing row at either step logs an error and yields
            // 0.
            ItemPB Data = TableDataMgr.GetTable<ItemTable>().GetData(MassRecallItemID);
            if (Data == null) { Debuger.LogError("MassDataMgr MassRecallItemPrice No Find Item PB {}", MassRecallItemID); return 0; }
            int ShopID = Data.ShopID;
            ShopPB ShopData = TableDataMgr.GetTable<ShopTable>().GetData(ShopID);

            if (ShopData == null) { Debuger.LogError("MassDataMgr MassRecallItemPrice No Find Shop PB {}", ShopID); return 0; }
            return ShopData.NeedItem.Count;
        }
        private set { }
    }


    /// <summary>
    /// 时间List
    /// </summary>
    public List<int> TimeLst
    {
        // Returns the live list rather than a copy, so every caller shares and can change it.
        get { return mTimeLst; }
        private set { }
    }

    public List<FigthingLog> FightRecordLst
    {
        // The same live list that AddFightRecordData fills and ResetFightRecord clears.
        // FightRecordWnd reads its Count.
        get { return mFightRecordLst; }
        private set { }
    }
    #endregion
    #region 友情添加方法集合
    public void AddFightRecordData(List<FigthingLog> Lst)
    {
        // Appends in the given order with no duplicate check, so adding the same batch twice
        // stores its logs twice.
        for (int i = 0; i < Lst.Count; i++)
        {

            mFightRecordLst.Add(Lst[i]);
        }
    }

    /// <summary>
    /// Builds a display row from the point of view of the user's union. It returns null when the
    /// user's union ID is 0 or when neither side's union matches it.
    /// </summary>
    public  FightRecordVO CreateFightRecordVO(FigthingLog Data){
        FightRecordVO m_result = new FightRecordVO();
        // 自己联盟id不合理
        if (Singleton<UserDataMgr>.Instance.UnionID == 0) {
            Debuger.LogError ("MassDataMgr CreateFightRecordVO() My Union ID is 0!");
            return null;
        }

        // 攻击者和防守者都与我无关
        if (Data.atk_info.union_id != Singleton<UserDataMgr>.Instance.UnionID && Data.def_info.union_id != Singleton<UserDataMgr>.Instance.UnionID){

            Debuger.LogError("MassDataMgr CreateFightRecordVO() Atker And Defener Union ID Is the same with me");
            return null;
        }

        m_result.CreateTime = Data.time;
        // 如果我方是攻击者
        if (Data.atk_info.union_id == Singleton<UserDataMgr>.Instance.UnionID)
        {
            // The attacker match is checked first, so a log whose attacker and defender are both
            // in the user's union is shown as an attack.
            m_result.IsAttack = true;

            m_result.MemberName = Data.atk_info.name;

            m_result.MemberUnionName = Data.atk_info.union_name;

            m_result.EnemyName = Data.def_info.name;

            m_result.EnemyUnionName = Data.def_info.union_name;

            // Winning compares the side's ID with win_id. For example, attacker ID 7 with win_id 7
            // is a member win, and any other win_id is a loss.
            if (Data.atk_info.id == Data.win_id)
            {
                m_result.IsMemberWin = true;
            }
            else
            {
                m_result.IsMemberWin = false;
            }
        }
        else
        {
            // 如果我方是防守者
            m_result.IsAttack = false;

            // Defender-side mirror: member fields come from def_info and enemy fields from
            // atk_info.
            m_result.MemberName= Data.def_info.name;

            m_result.MemberUnionName = Data.def_info.union_name;

            m_result.EnemyName = Data.atk_info.name;

            m_result.EnemyUnionName = Data.atk_info.union_name;

            if (Data.def_info.id == Data.win_id)
            {
                m_result.IsMemberWin = true;
            }
            else
            {
                m_result.IsMemberWin = false;
            }
        }

        return m_result;
    }
    

    /// <summary>
    /// 根据下标获取Fight Record
    /// </summary>
    /// <returns>The fight record by index.</returns>
    /// <param name="index">Index.</param>
    public FigthingLog GetFightRecordByIndex(int index){

        // Only the upper bound is checked. With 5 records, index 4 returns the last log, while
        // index 5 logs an error and returns null.
        if (index > mFightRecordLst.Count - 1) {

            Debuger.LogError ("MassDataMgr GetFightRecordByIndex() index more {0}", index);
            return null;
        }

        return mFightRecordLst [index];
    }
    #endregion

    #region 来自Server属性

    /// <summary>
    /// This property has no initializer, so it is null until assigned. GetFightReportByMassID needs
    /// it to be set.
    /// </summary>
    public List<FightingReport> FightingLst { get; set; }

    // 友情添加方法集合

    public FightingReport GetFightReportByMassID(int MassID)
    {
        // List.Find returns the first report whose ID matches, or null when none does.
        return FightingLst.Find(Data => Data.id == MassID);
    }

    public void ResetFightRecord(){

		// Until something sets the page to 0, FightRecordWnd.RefreshView takes its Refresh path
		// rather than Init.
		CurFightRecordPage = -1;
		mFightRecordLst.Clear ();
    }
    #endregion
    #region 供Mass_Detail界面调用方法


    public int CalSoldierAmt(TroopInfo Info)
    {
        int result = 0;
        // Sums num across every soldier entry, so 100 and 250 give 350. An empty list gives 0.
        for (int i = 0; i < Info.soldiers.Count; i++)
        {
            result += Info.soldiers[i].num;
        }
        return result;
    }


    /// <summary>
    /// 检测是否为加入过时战斗
    /// </summary>
    /// <param name="Data">Data.</param>
    public bool IsRemove(FightingReport Data)
    {
        // A begin_time of 0 is the only test; any other value keeps the report.
        if (Data.progress.begin_time == 0) { return true; }
        return false;
    }
    /// <summary>
    /// 检测是否是对应的MassItem类型
    /// </summary>
    /// <returns><c>true</c>, if correspond mass item was ised, <c>false</c> otherwise.</returns>
    /// <param name="Type">Type.</param>
    public bool IsCorrespondMassItem(int Type)
    {
        // True for the three mass attack action types or the union-building dismantle action.
        if (IsMassBehavior(Type) || IsDismantle(Type)) { return true; }
        return false;
    }
    /// <summary>
    /// 检测是否为集结为战战斗
    /// </summary>
    /// <returns><c>true</c> if this instance is mass behavior the specified Type; otherwise, <c>false</c>.</returns>
    /// <param name="Type">Type.</param>
    public bool IsMassBehavior(int Type)
    {
        if (Type == (int)ActionType.ActionMassAttack ||
            Type == (int)ActionType.ActionMassAttackBounce ||
            Type == (int)ActionType.ActionMassAttackRecall) { return true; }
        return false;
    }
    /// <summary>
    /// 检测是否为城堡战斗
    /// </summary>
    /// <returns><c>true</c> if this instance is castle the specified Type; otherwise, <c>false</c>.</returns>
    /// <param name="Type">Type.</param>
    public bool IsCastle(int Type)
    {
        // Compares against the map entity type rather than the action type used by IsMassBehavior
        // and IsDismantle. CreateOwnVO and CreateEnemyVO pass it a world table Type.
        if (Type == (int)SoltaTo.Map.MapEntityType.Castle) { return true; }
        return false;
    }
    /// <summary>
    /// 检测是否为联盟建筑战斗
    /// </summary>
    /// <returns><c>true</c> if this instance is union build the specified Type; otherwise, <c>false</c>.</returns>
    /// <param name="Type">Type.</param>
    public bool IsUnionBuild(int Type)
    {
        if (Type == (int)SoltaTo.Map.MapEntityType.UnionBuilding) { return true; }
        return false;
    }

    /// <summary>
    /// 检测是否是拆除战斗
    /// </summary>
    /// <returns><c>true</c> if this instance is dismantle the specified Type; otherwise, <c>false</c>.</returns>
    public bool IsDismantle(int Type)
    {
        if (Type == (int)ActionType.ActionDisarmUnionBuild) { return true; }
        return false;
    }

    /// <summary>
    /// 创造集结为Model
    /// </summary>
    /// <returns>The mass info v o.</returns>
    /// <param name="Data">Data.</param>
    public  MassInfoVO CreateMassInfoVO(FightingReport Data){

        // The opponent model supplies name, position, config ID and map entity ID. The info
        // therefore follows the same own-versus-enemy choice as the mass rows.
        MassHeadVO EnemyVO                 = CreateEnemyVO(Data);

        MassInfoVO result                   = new MassInfoVO();
        result.MassID                       = Data.id;
        result.MarchState                   = GetMassMarchState(Data);
        result.EnemyName                    = EnemyVO.Name;
        result.Pos                          = EnemyVO.Pos;
        // PBData is null when the world table lookup failed, which gives a CfgID of 0.
        result.CfgID                        = EnemyVO.PBData != null ? EnemyVO.PBData.ID : 0;
        result.TroopLst                     = Data.atk_info;
        // The launcher is taken to be the first attacker entry, so atk_info must not be empty.
        result.LauncherID                   = Data.atk_info[0].pinfo.id;
        result.MassPerLimit                 = Data.max_atk_player_num;
        result.MassSoldierLimit             = Data.max_atk_soldier_num;
        result.ProgressInfo                 = Data.progress;
        result.EnemyCastleID                = EnemyVO.MapEntityID;

		Progress progress 					= Data.progress;
		// End time is start plus duration, so a begin of 1000 and a total of 300 give 1300.
		result.TimeStamp 					= progress.begin_time + progress.total_time;

        return result;
    }

    /// <summary>
    /// 检测是否在行军中
    /// </summary>
    /// <returns><c>true</c> if this instance is marching the specified Data; otherwise, <c>false</c>.</returns>
    /// <param name="Data">Data.</param>
    public bool IsMarching(FightingReport Data)
    {
        // Only the Going step counts; Setting and all other steps return false.
        if (Data.step == (int)ActionStepType.ActionStepTypeGoing) { return true; }
        return false;
    }

    /// <summary>
    /// 创造行军集结显示界面的状态量
    /// </summary>
    /// <returns>The mass march state.</returns>
    /// <param name="Data">Data.</param>
    public MassMarchStateEnum GetMassMarchState(FightingReport Data)
    {
        MassMarchStateEnum result;

        // A first attacker with union ID 0 fails CheckAtkIsMember, so the report is given
        // MassDefend.
        if (this.CheckAtkIsMember(Data))
        {
            // Only ActionMassAttack maps to a state here. Bounce and recall actions, or any other
            // step, give None.
            if (Data.action_type == (int)ActionType.ActionMassAttack && Data.step == (int)ActionStepType.ActionStepTypeSetting) {
                // 集结进攻
                result = MassMarchStateEnum.MassAttack;
            }else if(Data.action_type == (int)ActionType.ActionMassAttack && Data.step == (int)ActionStepType.ActionStepTypeGoing)
            {
                // 行军进攻
                result = MassMarchStateEnum.MarchAttack;
            }
            else{
                result = MassMarchStateEnum.None;
            }

        }
        else
        {
            result = MassMarchStateEnum.MassDefend;
        }
            return result;
    }
    #endregion

    #region 创建Mass组件VO集合

    /// <summary>
    /// 创造左侧标签VO
    /// </summary>
    /// <returns>The own V o.</returns>
    /// <param name="Data">Data.</param>
    public  MassHeadVO CreateOwnVO(FightingReport Data)
    {
        // Left-hand model for the user's side. It describes the attackers when the first attacker
        // is in the user's union, and the defender otherwise.
        MassHeadVO result = new MassHeadVO();

        if (this.CheckAtkIsMember(Data))
        {
            // 创造左侧标签

            result.MassType = MassTypeEnum.Player;

            result.Pos = new Vector2(Data.atk_entity.pos.x, Data.atk_entity.pos.y);

            BitPlayer bitPlayer = Data.atk_info[0].pinfo;

            // The name is the union in brackets followed by the player name, so union "ABC" and
            // name "Knight" give "(ABC)Knight". An empty union name logs an error and leaves just
            // the player name.
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(bitPlayer.union_name))
            {
                Debuger.LogError("MassComItem CreateOwnVO atk union name is null or empty");
            }
            else
            {
                sb.Append("(" + bitPlayer.union_name + ")");
            }
            sb.Append(bitPlayer.name);
            result.Name = sb.ToString();

            result.FirstPlayer = bitPlayer;

            // SecondPlayer stays null when there is only one attacker, and PersonAmt counts every
            // attacker entry.
            if (Data.atk_info.Count >= 2)
            {
                result.SecondPlayer = Data.atk_info[1].pinfo;
            }

            result.PersonAmt = Data.atk_info.Count;

        }
        else
        {
            // 创造右侧标签

            result.Pos = new Vector2(Data.def_entity.pos.x, Data.def_entity.pos.y);
            WorldPB PBData = TableDataMgr.GetTable<WorldTable>().GetData(Data.def_entity.cfg_id);
            // A missing world row returns with only Pos set, leaving Name, MassType and both
            // players at their defaults.
            if (PBData == null) { Debuger.LogError("MassComItem CreateOwnVO() No Find PB {0}", Data.def_entity.cfg_id);  return result; }

            // Castle defenders become Player rows built from def_info. Any other entity type
            // becomes a Circle row named from the translated world table name.
            if (IsCastle(PBData.Type))
            {
                result.MassType = MassTypeEnum.Player;
                BitPlayer bitPlayer = Data.def_info[0].pinfo;
                StringBuilder sb = new StringBuilder();
                if (string.IsNullOrEmpty(bitPlayer.union_name))
                {
                    Debuger.LogError("MassComItem CreateOwnVO() union name is null or empty");
                }
                else
                {
                    sb.Append("(" + bitPlayer.union_name + ")");
                }
                sb.Append(bitPlayer.name);
                result.Name = sb.ToString();

                result.FirstPlayer = Data.def_info[0].pinfo;

                if (Data.def_info.Count >= 2){
                    result.SecondPlayer = Data.def_info[1].pinfo;
                }

                result.PersonAmt = Data.def_info.Count;
            }
            else
            {
                result.MassType = MassTypeEnum.Circle;
                result.PBData = PBData;
                result.Name = UIUtil.XLAT(PBData.Name);
            }
        }
        return result;
    }
    /// <summary>
    /// 检测首个攻击者是否属于集结发起方成员
    /// </summary>
    /// <returns><c>true</c>, if refresh point owner was ised, <c>false</c> otherwise.</returns>
    /// <param name="Data">Data.</param>
    public bool CheckAtkIsMember(FightingReport Data)
    {
        // Looks only at the first attacker, so atk_info must hold at least one entry. A union ID
        // of 0 logs an error and counts as not a member.
        if (Data.atk_info[0].pinfo.union_id == 0) 
        { 
            Debuger.LogError("MassComItem CheckValidity() data atk_info index 0 union id is 0");
            return false;
        }

        if (Data.atk_info[0].pinfo.union_id == Singleton<UserDataMgr>.Instance.UnionID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 创造右侧标签VO
    /// </summary>
    /// <returns>The ememy V o.</returns>
    /// <param name="Data">Data.</param>
    public MassHeadVO CreateEnemyVO(FightingReport Data)
    {
        // Right-hand model for the opponent. It describes the defender when the first attacker is
        // in the user's union, and the attackers otherwise. Unlike CreateOwnVO, it records
        // MapEntityID and keeps PBData for castles too.
        MassHeadVO result = new MassHeadVO();
        if (CheckAtkIsMember(Data))
        {
            //创造右侧标签

            result.Pos = new Vector2(Data.def_entity.pos.x, Data.def_entity.pos.y);

            result.MapEntityID = Data.def_entity.id;

            WorldPB PBData = TableDataMgr.GetTable<WorldTable>().GetData(Data.def_entity.cfg_id);
            // On a missing world row, only Pos and MapEntityID are set.
            if (PBData == null) { Debuger.LogError("MassComItem CreateEnemyVO() No Find PB {0}", Data.def_entity.cfg_id);  return result; }

			result.PBData = PBData;

            if (IsCastle(PBData.Type))
            {
                result.MassType = MassTypeEnum.Player;

                result.FirstPlayer = Data.def_info[0].pinfo;

                BitPlayer bitPlayer = Data.def_info[0].pinfo;
                StringBuilder sb = new StringBuilder();
                // Empty union names are skipped silently here, whereas CreateOwnVO logs them.
                if (!string.IsNullOrEmpty(bitPlayer.union_name))
                {
                    sb.Append("(" + bitPlayer.union_name + ")");
                }
                sb.Append(bitPlayer.name);
                result.Name = sb.ToString();

                if (Data.def_info.Count >= 2)
                {
                    result.SecondPlayer = Data.def_info[1].pinfo;
                }

                result.PersonAmt = Data.def_info.Count;
            }
            else
            {

                result.MassType = MassTypeEnum.Circle;
                result.Name = UIUtil.XLAT(PBData.Name);
            }
        }
        else
        {
            //创造左侧标签

            result.Pos = new Vector2(Data.atk_entity.pos.x, Data.atk_entity.pos.y);

            // MassType is set before the table lookup, so even the early return below yields a
            // Player model.
            result.MassType = MassTypeEnum.Player;

            result.MapEntityID = Data.atk_entity.id;

            WorldPB PBData = TableDataMgr.GetTable<WorldTable>().GetData(Data.atk_entity.cfg_id);
            if (PBData == null) { Debuger.LogError("MassComItem CreateEnemyVO() No Find PB {0}", Data.atk_entity.cfg_id);  return result; }

			result.PBData = PBData;

            BitPlayer bitPlayer = Data.atk_info[0].pinfo;
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(bitPlayer.union_name))
            {
                sb.Append("(" + bitPlayer.union_name + ")");
            }
            sb.Append(bitPlayer.name);
            result.Name = sb.ToString();

            result.FirstPlayer = Data.atk_info[0].pinfo;

            if (Data.atk_info.Count >= 2)
            {
                result.SecondPlayer = Data.atk_info[1].pinfo;
            }

            result.PersonAmt = Data.atk_info.Count;
        }
        return result;
    }
    #endregion

    #region 创建Mass状态条VO类

    public MassStateVO CreateStateVO(FightingReport Data)
    {
        MassStateVO result = new MassStateVO();

        // 如果是拆除类型
        if (IsDismantle(Data.action_type))
        {
            // If either union ID is 0, the result keeps its default StateType and a Time of 0.
            if (Data.dest_owner.union_id == 0 || Singleton<UserDataMgr>.Instance.UnionID == 0)
            {
                Debuger.LogError("MassComItem CreateStateVO() dest union id is 0");
                return result;
            }
            // The state is Dismantling when the target's owner is in the user's union, and
            // Dismantled otherwise.
            if (Data.dest_owner.union_id == Singleton<UserDataMgr>.Instance.UnionID)
            {
                result.StateType = MassStateEnum.Dismantling;
            }
            else
            {
                result.StateType = MassStateEnum.Dismantled;
            }
            // Dismantle results take the end time of the progress as well.
            result.Time = Data.progress.begin_time + Data.progress.total_time;
            return result;
        }

        // Non-dismantle reports are Attack when the first attacker shares the user's union, and
        // Defend otherwise.
        if (CheckAtkIsMember(Data))
        {
            result.StateType = MassStateEnum.Attack;
        }
        else
        {
            result.StateType = MassStateEnum.Defend;
        }
		Progress progress = Data.progress;
        result.Time = progress.begin_time + progress.total_time;

        return result;
    }
    #endregion
}
