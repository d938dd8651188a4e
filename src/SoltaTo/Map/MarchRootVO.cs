/*
 * Holds the data for one march and its troops. MarchRootVO is built in one of two ways. From a
 * server ArmyLine, tile positions are converted to world points and times are anchored to the
 * current server time minus the elapsed time. Locally for a PVE stage march, world points and a
 * start time are given directly. TroopsInfo turns soldier lists into a dictionary of
 * MarchSoliderInfoVO keyed by soldier table ID, tracks the fastest soldier speed and the total
 * count, and orders entries for display. TroopDicToSoldierList converts such a dictionary back
 * into protocol soldiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

namespace SoltaTo.Map
{
    public class MarchRootVO : SoltaTo.Entity.IEntityVO, IBelongOccuyState
    {
        BelongOccuyState belongOccuyState = new BelongOccuyState();
        public MarchRootVO() : base() { }
        public MarchRootVO(ArmyLine armyLine)
            : base()
        {
            Debuger.Log("line_pos_rate : " + armyLine.progress.line_pos_rate + ">>>>>>>last_update_time : " + armyLine.progress.last_update_time 
				+ ">>>>>>>>now time : " + Singleton<TimeDataMgr>.Instance.ServerTime + ">>>>>Speed:" + armyLine.progress.speed 
				+ ">>>>>>>pass_time:" + armyLine.progress.pass_time);
            // Both world points come from tile centers, and WorldDir is their difference, so its
            // length equals the route's world length.
            this.ServerID = armyLine.id;
            StartPos = new Vector2(armyLine.from_pos.x, armyLine.from_pos.y);
            WorldStartPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(StartPos);
            TargetPos = new Vector2(armyLine.to_pos.x, armyLine.to_pos.y);
            WorldTargetPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(TargetPos);
            WorldDir = WorldTargetPos - WorldStartPos;

            PlayerInfo = armyLine.owner;
            // Times are anchored to the local server clock. For example, server time 1000, pass 30
            // and total 100 give a start of 970 and an end of 1070.
            StartTime = Singleton<TimeDataMgr>.Instance.ServerTime - armyLine.progress.pass_time;
            EndTime = Singleton<TimeDataMgr>.Instance.ServerTime + armyLine.progress.total_time - armyLine.progress.pass_time;
            TotalTime = armyLine.progress.total_time;
            PassTime = armyLine.progress.pass_time;
            Progress = armyLine.progress;
            TroopsData = new TroopsInfo(armyLine.soldiers);
            HurtTroopsData = new TroopsInfo(armyLine.hurt_soldiers);
            // World distance per time unit, scaled by the server speed factor. For example,
            // distance 50, total 100 and factor 1 give 0.5.
            Speed = Vector2.Distance(WorldStartPos, WorldTargetPos) / TotalTime * Progress.speed;

            // Enum.ToObject does not range-check, so an unknown client_action stays as an unnamed
            // enum value.
            ActionType = (MarchActionType)Enum.ToObject(typeof(MarchActionType), armyLine.client_action);
            IsBack = armyLine.is_back;
            // Computed by MapDataUtil from this partly filled VO. BelongOccuyStateType and
            // LionPetInfo are not set yet at this point.
            StepType = MapDataUtil.GetMarchStepType(this);

            BelongOccuyStateType = MapDataUtil.GetMapArmyBelongOccuyState(armyLine.owner);

            LionPetInfo = armyLine.pet;
        }

        /// <summary>
        /// 副本行军在本地生成添加行军部队使用
        /// </summary>
        /// <param name="worldStart"></param>
        /// <param name="worldEnd"></param>
        /// <param name="id"></param>
        /// <param name="startTime"></param>
        public MarchRootVO(Vector2 worldStart, Vector2 worldEnd, int id, int startTime) {
            // Only world positions are set here. StartPos and TargetPos stay at zero, and IsBack
            // stays null.
            ServerID = id;
            PlayerInfo = new BitPlayer();
            PlayerInfo.id = Singleton<UserDataMgr>.Instance.UserID;
            PlayerInfo.union_id = Singleton<UserDataMgr>.Instance.UnionID;

            WorldStartPos = worldStart;
            WorldTargetPos = worldEnd;
            WorldDir = WorldTargetPos - WorldStartPos;

            TotalTime = SingletonMB<PVEStageDataMgr>.Instance.GetMarchTime(SingletonMB<PVEStageDataMgr>.Instance.stageID);
            StartTime = startTime;
            // EndTime is half of TotalTime after the start, using integer division: total 45 and
            // start 100 give 122. The same value is stored on the PVE stage manager.
            EndTime = StartTime + TotalTime  / 2;
            SingletonMB<PVEStageDataMgr>.Instance.marchEndTime = EndTime;
            // This goes negative if startTime is later than the current server time.
            PassTime = Singleton<TimeDataMgr>.Instance.ServerTime - StartTime;
            Progress = new LineProgress();
            // A speed factor of 2 makes Speed equal distance/(TotalTime/2), which matches the
            // halved EndTime above.
            Progress.speed = 2f;
            Progress.line_pos_rate = 0;
            Progress.last_update_time = StartTime;

            HurtTroopsData = new TroopsInfo();
            Speed = Vector2.Distance(WorldStartPos, WorldTargetPos) / TotalTime * Progress.speed;

            // The troops come from MapMarchDataCenter.FlagSoldiersDic. The soldier VO objects
            // themselves are shared with that dictionary, not copied.
            TroopsData = new TroopsInfo(Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic);
            ActionType = MarchActionType.PVEStageAttack;
            StepType = MarchStepType.Forward;
        }

        public int ServerID { get; set; }
        /// <summary>
        /// 对应不同的配置按兵
        /// </summary>
        public int ConfigID { get; set; }

        /// <summary>
        /// Tile coordinates, filled only from an ArmyLine. MarchRootEntity compares them to detect
        /// a reversed route.
        /// </summary>
        public Vector2 StartPos { get; set; }

        /// <summary>
        /// World start point. MarchRootEntity overwrites it with the current object position when
        /// the route reverses.
        /// </summary>
        public Vector2 WorldStartPos { get; set; }

        public Vector2 TargetPos { get; set; }

        public Vector2 WorldTargetPos { get; set; }

        public Vector2 WorldDir { get; set; }

        public BitPlayer PlayerInfo { get; set; }


        public int StartTime { get; set; }

        public int EndTime { get; set; }

        public int TotalTime { get; set; }

        public int PassTime { get; set; }

        public float Speed { get; set; }

        public LineProgress Progress { get; set; }

        public TroopsInfo TroopsData { get; set; }

        public TroopsInfo HurtTroopsData { get; set; }

        public MarchActionType ActionType { get; set; }

        public MarchStepType StepType { get; set; }

        /// <summary>
        /// Nullable, because the PVE constructor never assigns it, while the ArmyLine constructor
        /// takes it from is_back.
        /// </summary>
        public bool? IsBack { get; set; }

        public SoltaTo.PB.Proto.PetInfo LionPetInfo { get; set; }

        #region 官员阵营类型
        /// <summary>
        /// 官员阵营类型
        /// </summary>
        public BelongOccuyState BelongOccuyStateType
        {
            get { return belongOccuyState; }
            set { belongOccuyState = value; }
        }
        #endregion
    }
    /// <summary>
    /// 部队数据
    /// </summary>
    public class MarchSoliderInfoVO : SoltaTo.Entity.IEntityVO
    {
        public MarchSoliderInfoVO() { }

        public int ConfigID { get; set; }

        public int ServerID { get; set; }

        public int Type { get; set; }

        public int Lv { get; set; }

        public int FightingCapcity { get; set; }

        public int BearLoad { get; set; }

		public int TotolNum { get; set; }

		public int SelectNum { get; set; }

        public string Name { get; set; }

        public string IconName { get; set; }

        public string Model { get; set; }

		public int SortType { get; set; }	

        /// <summary>
        /// Equality and the hash both use ConfigID alone, so two soldier VOs with the same config
        /// match as keys even when their counts differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            MarchSoliderInfoVO data = obj as MarchSoliderInfoVO;
            if (data == null)
            {
                return false;
            }
            return this.ConfigID == data.ConfigID;
        }

        public override int GetHashCode()
        {
            return ConfigID;
        }
    }


	public class TroopsInfo:IDisposable
    {
        private Dictionary<int, MarchSoliderInfoVO> troopsDic = new Dictionary<int, MarchSoliderInfoVO>();
        public TroopsInfo()
        {
        }
        public TroopsInfo(List<SoltaTo.PB.Proto.SoldierInfo> soldiersInfo)
        {
            troopsDic.Clear();
            GenerateMarchSoliders(soldiersInfo);
        }

        /// <summary>
        /// Copies the entries and sums TotolNum. MaxSpeed stays 0 here because no soldier speed is
        /// read.
        /// </summary>
        public TroopsInfo(Dictionary<int, MarchSoliderInfoVO> soliderDic)
        {
            troopsDic.Clear();
            this.TotalMarchSoldiersNum = 0;
            using(var enroller=soliderDic.GetEnumerator())
            while (enroller.MoveNext())
            {
                troopsDic.Add(enroller.Current.Key, enroller.Current.Value);
				SoldierPB tablepb = TableDataMgr.GetTable<SoldierTable>().GetData(enroller.Current.Value.ServerID);
                this.TotalMarchSoldiersNum += enroller.Current.Value.TotolNum;
            }
        }
        /// <summary>
        /// The copy shares the same MarchSoliderInfoVO objects as the source, so changing a count
        /// through either TroopsInfo changes both.
        /// </summary>
        public TroopsInfo(TroopsInfo troopsInfo)
        {
            troopsDic.Clear();
            using(var enroller=troopsInfo.TroopDic.GetEnumerator())
            while (enroller.MoveNext())
            {
                troopsDic.Add(enroller.Current.Key, enroller.Current.Value);
            }           
            MaxSpeed = troopsInfo.MaxSpeed;
            TotalMarchSoldiersNum = troopsInfo.TotalMarchSoldiersNum;
            PlayerInfo = troopsInfo.PlayerInfo;
        }
        /// <summary>
        /// 转换服务器数据
        /// </summary>
        /// <param name="serverTroopInfo"></param>
        public TroopsInfo(TroopInfo serverTroopInfo)
        {
            troopsDic.Clear();
            PlayerInfo = serverTroopInfo.pinfo;
            LionPetInfo = serverTroopInfo.petinfo;
            GenerateMarchSoliders(serverTroopInfo.soldiers);
        }

        public Dictionary<int, MarchSoliderInfoVO> TroopDic { get { return troopsDic; } }

        public float MaxSpeed { get; private set; }

		public int TotalMarchSoldiersNum { get; private set; }

        public BitPlayer PlayerInfo { get; set; }

        public PetInfo LionPetInfo { get; set; }

        /// <summary>
        /// The finalizer only clears the dictionary and zeroes the counters through Dispose.
        /// </summary>
        ~TroopsInfo()
        {
            Dispose();
        }

        /// <summary>
        /// 服务器转换数据
        /// </summary>
        /// <param name="soldiersInfo"></param>
        private void GenerateMarchSoliders(List<SoltaTo.PB.Proto.SoldierInfo> soldiersInfo) {
            if (soldiersInfo == null)
            {
                return;
            }
            for (int i = 0; i < soldiersInfo.Count; i++)
            {
                #region default code
                // Entries with a zero or negative count are dropped before any table lookup.
                if (soldiersInfo[i].num <= 0)
                {
                    continue;
                }
                SoldierPB tablepb = TableDataMgr.GetTable<SoldierTable>().GetData(soldiersInfo[i].cfg_id);
                // Soldiers of table type 5 are skipped, so they also add nothing to MaxSpeed or
                // TotalMarchSoldiersNum.
                if (tablepb.Type == 5)
                {//不显示磁暴步兵
                    continue;
                }
                MarchSoliderInfoVO marchsoliderdata = new MarchSoliderInfoVO();
                marchsoliderdata.ServerID = soldiersInfo[i].id;
                marchsoliderdata.ConfigID = soldiersInfo[i].cfg_id;
                marchsoliderdata.TotolNum = soldiersInfo[i].num;
                marchsoliderdata.Name = LocalizationMgr.GetLanguage(tablepb.Name);
                marchsoliderdata.IconName = tablepb.Icon;
                marchsoliderdata.Lv = tablepb.Lv;
                marchsoliderdata.Type = tablepb.Type;
                marchsoliderdata.FightingCapcity = (int)tablepb.Fight;
                marchsoliderdata.BearLoad = tablepb.Load;
                marchsoliderdata.Model = tablepb.Model;
				marchsoliderdata.SortType = tablepb.SortType;
                // MaxSpeed ends as the largest SpeedSer among the kept soldiers, starting from 0.
                if (tablepb.SpeedSer > this.MaxSpeed) 
                {
                    this.MaxSpeed = tablepb.SpeedSer;
                }
                this.TotalMarchSoldiersNum += marchsoliderdata.TotolNum;
                // Keyed by the table row's ID. Two incoming entries that map to the same ID make
                // Add throw.
                this.troopsDic.Add(tablepb.ID, marchsoliderdata);
                #endregion
            }
			if (this.troopsDic != null)
			{
				// The sorted sequence is copied into a new dictionary: level descending, then
				// SortType ascending, then key. For example, levels 3, 5, 5 with sort types 2 and
				// 1 on the level-5 entries give the order (5,1), (5,2), (3).
				this.troopsDic = troopsDic.OrderByDescending((data) => { return data.Value.Lv; })
					.ThenBy((data) => { return data.Value.SortType; })
					.ThenBy((p) => p.Key)
					.ToDictionary(p => p.Key, p => p.Value);
			}
        }

        /// <summary>
        /// Clears the troops and counters but leaves PlayerInfo and LionPetInfo as they are.
        /// </summary>
        public void Dispose()
        {
            troopsDic.Clear();
            MaxSpeed = 0;
			TotalMarchSoldiersNum = 0;
        }

		/// <summary>
		/// 把Troppdic转换成SoldierList
		/// </summary>
		/// <param name="troopDic"></param>
		/// <returns></returns>
		public static List<SoltaTo.PB.Proto.SoldierInfo> TroopDicToSoldierList(Dictionary<int, MarchSoliderInfoVO> troopDic)
		{
			// Only cfg_id and num are filled from each entry, and the output follows the
			// dictionary's enumeration order.
			List<SoltaTo.PB.Proto.SoldierInfo> tempList = new List<SoltaTo.PB.Proto.SoldierInfo>();

			foreach (KeyValuePair<int, MarchSoliderInfoVO> item in troopDic)
			{
				SoltaTo.PB.Proto.SoldierInfo tempSolider = new SoltaTo.PB.Proto.SoldierInfo();
				tempSolider.cfg_id = item.Value.ConfigID;
				tempSolider.num = item.Value.TotolNum;
				tempList.Add(tempSolider);
			}
			return tempList;
		}
    }
}
