/*
 * Holds the soldier data behind the march window and computes march figures from it. Garrisoned
 * soldiers are read lazily from the server soldier list into FlagSoldiersDic, keyed by config id,
 * and re-sorted on each read by level, then by sort type. Every aggregate and every selection
 * routine goes through that getter. The selection routines write SelectNum on those entries
 * greedily in sorted order, capped by MaxMarchSoldierNum, and hero attributes from ServerDataMgr
 * supply the load and speed bonuses. March time comes from a tile walk priced by table speeds, and
 * Clear drops the dictionary so that the next read rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    /// <summary>
    /// 行军窗口数据中心
    /// </summary>
    public class MapMarchDataCenter : Singleton<MapMarchDataCenter>
    {
        #region Fields
        /// <summary>
        /// 当前城内所有士兵的数据
        /// </summary>
        private Dictionary<int, MarchSoliderInfoVO> m_CitySoliderInfoDic;

        /// <summary>
        /// 当前被选中的士兵的数据
        /// </summary>
        private Dictionary<int, MarchSoliderInfoVO> m_SelectedSoliderInfoDic;

        /// <summary>
        /// 常驻驻防士兵
        /// </summary>
        private Dictionary<int, MarchSoliderInfoVO> m_FlagSoldiersDic;

        /// <summary>
        /// 常驻驻防士兵列表
        /// </summary>
        private List<SoldierInfo> m_FlagSoldiers;
        #endregion

        #region Porperties

        /// <summary>
        /// 当前选中军团上是否是选中的Lion
        /// </summary>
        public bool IsSelectLion;
        /// <summary>
        /// 全部行军士兵数量
        /// </summary>
        public int AllMarchSoliderNum
        {
            get
            {
                // Counts every garrisoned unit type held in FlagSoldiersDic, whether or not it is
                // selected; gives 0 if the soldier list was missing.
                return FlagSoldiersDic.Sum((dic) => dic.Value.TotolNum);
            }
        }

        /// <summary>
        /// 全部已经被选中的士兵数量
        /// </summary>
        public int AllSelectedSoliderNum
        {
            // Sums SelectNum across the garrison dictionary. Freshly built entries start fully
            // selected, so this equals AllMarchSoliderNum until a selection routine runs.
            get
            {
                return FlagSoldiersDic.Sum((dic) => dic.Value.SelectNum);
            }
        }

        /// <summary>
        /// 选中的士兵的战斗力总和
        /// </summary>
        public int AllSelectedFightingCapcity
        {
            get
            {
                // Each type's fight value times its selected count, summed. For example, 20 units
                // at 30 plus 10 units at 50 gives 1100.
                return FlagSoldiersDic.Sum((dic) => dic.Value.FightingCapcity * dic.Value.SelectNum);
            }
        }

        /// <summary>
        /// 选中的士兵的负重力量
        /// </summary>
        public int AllSelectedBearLoad
        {
            get
            {
                // The WeightUp bonus is in ten-thousandths and is applied before a single round-up
                // at the end. BearLoad 10, WeightUp 2500 and 3 selected gives 10 × 1.25 × 3 =
                // 37.5, returned as 38.
                return Mathf.CeilToInt(FlagSoldiersDic.Sum((dic) => dic.Value.BearLoad * (1f + WeightUp / 10000f) * dic.Value.SelectNum));
            }
        }

        /// <summary>
        /// 当前城内所有士兵的数据
        /// </summary>
        public Dictionary<int, MarchSoliderInfoVO> CitySoliderInfoDic
        {
            get
            {
                return m_CitySoliderInfoDic;
            }
        }

        /// <summary>
        /// 当前选中的士兵的数据
        /// </summary>
        public Dictionary<int, MarchSoliderInfoVO> SelectedSoliderInfoDic
        {
            get
            {
                return m_SelectedSoliderInfoDic;
            }
        }

        /// <summary>
        /// 驻防士兵
        /// </summary>
        public Dictionary<int, MarchSoliderInfoVO> FlagSoldiersDic
        {
            get
            {
                //初始化驻防士兵字典
                if (m_FlagSoldiersDic == null)
                {
                    // The dictionary is assigned before the server list is checked; if that
                    // list is null nothing is cached and an empty dictionary is returned, so the
                    // next call tries again.
                    m_FlagSoldiersDic = new Dictionary<int, MarchSoliderInfoVO>();

                    //获取士兵列表
                    List<SoldierInfo> soliderLst = ServerDataMgr.Instance.GetSoldierInfoLst();
                    if (soliderLst == null)
                    {
                        m_FlagSoldiersDic = null;
                        return new Dictionary<int, MarchSoliderInfoVO>();
                    }

                    //遍历士兵列表
                    for (int i = 0; i < soliderLst.Count; i++)
                    {
                        //状态和数量有效
                        if (soliderLst[i].soldier_state == SoldierInfo.Soldier_State.FLAG && soliderLst[i].num > 0)
                        {
                            //获取该部队的士兵配置表
                            SoldierPB table = TableDataMgr.GetTable<SoldierTable>().GetData(soliderLst[i].cfg_id);

                            //如果是工程兵则跳过
                            if (table.Type == (int)SoldierType.EngineeringSoldier)
                            {
                                // Engineering soldiers never enter the dictionary, so they are
                                // left out of every count, selection and speed calculation that
                                // reads it.
                                continue;
                            }

                            //实例化VO
                            MarchSoliderInfoVO vo = new MarchSoliderInfoVO();
                            
                            //初始化相关数值
                            vo.ServerID = soliderLst[i].id;
                            vo.TotolNum = soliderLst[i].num;
                            // New entries start fully selected, so before any selection routine
                            // runs, the whole garrison counts as selected.
                            vo.SelectNum = soliderLst[i].num;
                            vo.Name = UIUtil.XLAT(table.Name);
                            // The table ID is also the dictionary key, so a second garrison entry
                            // with the same config id would make Dictionary.Add throw.
                            vo.ConfigID = table.ID;
                            vo.IconName = table.Icon;
                            vo.Lv = table.Lv;
                            vo.Type = table.Type;
                            vo.SortType = table.SortType;
                            // Fight is truncated to an int here, and every fighting-capacity sum
                            // and the monster selection use that truncated value.
                            vo.FightingCapcity = (int)table.Fight;
                            vo.BearLoad = table.Load;
                            
                            //添加至结果字典
                            m_FlagSoldiersDic.Add(table.ID, vo);
                        }
                    }
                }

                //排序
                if (m_FlagSoldiersDic != null)
                {
                    // The sort runs on every read and replaces the field with a new dictionary. It
                    // is filled in descending level order, then ascending SortType. The selection
                    // loops walk that order, so higher-level types are picked first.
                    m_FlagSoldiersDic = m_FlagSoldiersDic.OrderByDescending((data) => data.Value.Lv).ThenBy((data) => data.Value.SortType).ToDictionary(p => p.Key, p => p.Value);
                }

                return m_FlagSoldiersDic;
            }
        }

        public List<SoldierInfo> FlagSoldiers
        {
            get
            {
                if (m_FlagSoldiers == null)
                {
                    // Unlike FlagSoldiersDic, this keeps every FLAG entry, including engineering
                    // soldiers and zero counts. It is cached on first read, and Clear does not
                    // reset it.
                    m_FlagSoldiers = ServerDataMgr.Instance.GetSoldierInfoLst().FindAll((E) => E.soldier_state == SoldierInfo.Soldier_State.FLAG);
                }
                return m_FlagSoldiers;
            }
        }
        /// <summary>
        /// 最大士兵行军数量
        /// </summary>
        public int MaxMarchSoldierNum
        {
            get
            {
                /*
                * 最大士兵领兵限制数量 = min【30002，全部士兵的数量】
                * 30002 获取从服务器端
                */
                int num;
                // For example, an attribute value of 5000 with 3200 garrisoned soldiers gives
                // 3200. Without the attribute, the full garrison count is the cap.
                if (ServerDataMgr.Instance.GetHeroAttrByID((int)HeroAttributeId.MAX_ARMY_COUNT, out num))
                {
                    int soldierNum = AllMarchSoliderNum;
                    return Mathf.Min(num, soldierNum);
                }

                return AllMarchSoliderNum;
            }
        }

        /// <summary>
        /// 行军速度提升
        /// </summary>
        public int TroopMarchSpeedup
        {
            get
            {
                int num;
                // Both branches return num, so the result is whatever the attribute lookup wrote
                // to it. The value is in ten-thousandths, since CalcMoveArmyTime divides it by
                // 10000.
                if (ServerDataMgr.Instance.GetHeroAttrByID((int)HeroAttributeId.TROOP_MARCH_SPEEDUP, out num))
                {
                    return num;
                }
                return num;
            }
        }

        /// <summary>
        /// 攻击野怪行军速度提升
        /// </summary>
        public int AtkMonsterMarchSpeedup
        {
            get
            {
                //游牧属性: 不管有或没有都会加成速度效果
                int speedUp = 0;
                LionData curLion = LionDataCenter.Instance.GetCurLion();
                if (curLion != null)
                {
                    List<AddAttributeField> attrList = curLion.GetAttr();
                    if (attrList != null)
                    {
                        // Only the entry named AtkMonsterMarchSpeedup is read. No current lion, no
                        // attribute list or no such entry each give 0.
                        AddAttributeField atkMonsterMarchSpeedupVo = attrList.Find((x) => x.Name == "AtkMonsterMarchSpeedup");
                        if (atkMonsterMarchSpeedupVo != null)
                        {
                            speedUp = atkMonsterMarchSpeedupVo.Value;
                        }
                    }
                }
                return speedUp;
            }
        }

        public int AtkMonsterMarchSpeedup2
        {
            get
            {
                int num = 0;
                // num is returned as the lookup leaves it, whether or not the lookup succeeds.
                if (ServerDataMgr.Instance.GetHeroAttrByID((int)HeroAttributeId.GM_ATK_SPEEDUP, out num))
                {
                    return num;
                }
                return num;
            }
        }

        /// <summary>
        /// 负重提升
        /// </summary>
        public int WeightUp
        {
            get
            {
                int num;
                // The value is in ten-thousandths: AllSelectedBearLoad and the resource fast
                // selection apply it as 1 + WeightUp / 10000.
                if (ServerDataMgr.Instance.GetHeroAttrByID((int)HeroAttributeId.ADD_SOLIDER_CARRY, out num))
                {
                    return num;
                }
                return num;
            }
        }
        public JoinMassVO JoinMassVo { get; set; }
        public int SoldierAidLimit { get; set; }
        public int MassingAttackConveneTime { get; set; }
        #endregion
        #region API

        /// <summary>
        /// 当前选中狮子的Id
        /// </summary>
        public int CurrentLionId
        {
            get
            {
                // Gives 0 when the lion toggle is off or there is no current lion, so 0 stands for
                // no lion in the march.
                if (IsSelectLion)
                {
                    LionData lionData = LionDataCenter.Instance.GetCurLion();
                    if (lionData!=null)
                    {
                        return lionData.lionId;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// 计算行军时间
        /// </summary>
        public int CalcMoveArmyTime(Vector2 startTile, Vector2 endTile, MarchWindowType winType)
        {
            /*
             * 1.选中部队的最低速度
             * 2.部队速度+攻击野怪行军速度
             * 3.计算距离消耗公式
             */
            if (m_FlagSoldiersDic == null)
            {
                // This reads the field, not FlagSoldiersDic, so it gives 0 if the dictionary has
                // not been built since the last Clear.
                return 0;
            }

            float speed = 0f;

            // Only types with a nonzero selected count are included. A type missing from the table
            // is logged and contributes 0.
            List<float> selectedSoliderSpeeds = m_FlagSoldiersDic.Where((x) => { return x.Value.SelectNum > 0; }).Select((x) =>
            {
                SoldierPB table = TableDataMgr.GetTable<SoldierTable>().GetData(x.Key);
                if (table == null)
                {
                    Debuger.LogError(string.Format("ID为{0}的士兵在配置表中不存在", x.Key));
                    return 0f;
                }
                return table.SpeedSer;
            }).ToList();
            if (selectedSoliderSpeeds != null && selectedSoliderSpeeds.Count > 0)
            {
                // The result is distance × speed, so SpeedSer acts as a time per tile. The largest
                // value, the slowest selected type, sets the pace.
                speed = selectedSoliderSpeeds.Max();
            }

            //游牧属性计算行军速度
            //目前野怪行军加速属性只有游牧属性（10001 - 1 + 0/10000）
            if (winType == MarchWindowType.AttackMonster)
            {
                
            }
            else
            {
                // Outside monster attacks, the time factor is divided by the march speed bonus in
                // ten-thousandths: TroopMarchSpeedup 2500 turns speed 10 into 8.
                speed /= (1f + TroopMarchSpeedup / 10000f);
            }

            return CalcDistanceTime(startTile, endTile, speed);
        }

        /// <summary>
        /// 计算资源运输时间
        /// </summary>
        /// <param name="startTile"></param>
        /// <param name="endTile"></param>
        /// <returns></returns>
        public int CalcTransportResourcesTime(Vector2 startTile, Vector2 endTile)
        {
            SoldierTable table = TableDataMgr.GetTable<SoldierTable>();
            if (table == null)
            {
                Debug.LogError("CalcTransportResourcesTime failed to fetch SoldierTable!");
                return 0;
            }
            // The speed comes from this fixed table row. A missing table or row is logged and
            // yields 0.
            int data_id = 2070001;
            SoldierPB transportSoliderData = table.GetData(data_id);
            if (transportSoliderData == null)
            {
                Debug.LogError(string.Format("CalcTransportResourcesTime failed to fetch data for id:{0} SoldierTable!", data_id));
                return 0;
            }
            float speed = transportSoliderData.SpeedSer;

            return CalcDistanceTime(startTile, endTile, speed);
        }

        /// <summary>
        /// 计算行军距离消耗
        /// </summary>
        /// <param name="startTile"></param>
        /// <param name="endTile"></param>
        /// <param name="speed"></param>
        /// <returns></returns>
        private int CalcDistanceTime(Vector2 startTile, Vector2 endTile, float speed)
        {
            float sx = 0f, sy = 0f;
            int num = 0;
            int i = 0;
            float x1 = 0f, x2 = 0f, y1 = 0f, y2 = 0f;

            x1 = startTile.x;
            y1 = startTile.y;
            x2 = endTile.x;
            y2 = endTile.y;

            float dx = x1 - x2;
            float dy = y1 - y2;

            float nx = x1;
            float ny = y1;

            // Steps go along the longer axis, one per tile, while the other axis advances by the
            // absolute slope. num is the step count; it is 0 when start and end coincide, which
            // gives a time of 0.
            if (Mathf.Abs(dx) > Mathf.Abs(dy))
            {
                sx = 1;
                sy = Mathf.Abs(dy == 0 ? 0 : dy / dx);
                num = (int)Mathf.Abs(dx);
            }
            else
            {
                sx = Mathf.Abs(dx == 0 ? 0 : dx / dy);
                sy = 1;
                num = (int)Mathf.Abs(dy);
            }

            float distance = 0f;
            float dis2 = 0f;

            // Each sampled tile costs 1, or 1.414 when both floored coordinates changed since the
            // previous sample. Trace from (0,0) to (2,2) at speed 10: the first sample (0,0)
            // equals the start and costs 1, and the second sample (1,1) costs 1.414. That gives
            // distance 2.414 and a time of CeilToInt(24.14) = 25.
            while (i < num)
            {
                int x = Mathf.FloorToInt(startTile.x + sx * i);
                int y = Mathf.FloorToInt(startTile.y + sy * i);

                int type = MapDataUtil.GetMapTileTerrianTypeId2(x, y);
                int num2 = 1;

                if (nx != x && ny != y)
                {
                    dis2 = num2 * 1.414f;
                }
                else
                {
                    dis2 = num2;
                }
                distance += dis2;
                nx = x;
                ny = y;

                i++;
            }
            return Mathf.CeilToInt(distance * speed);
        }

        /// <summary>
        /// 计算目标资源的负重上限
        /// </summary>
        /// <returns></returns>
        public int CalcTargetResourceBearLoad()
        {
            // Gives -1 when the clicked tile is not a resource field, when its entity is missing
            // or is not a resource field, or when it has no production info. The fast-selection
            // caller treats any negative value as failure.
            TileData curClickTile = TileGridDataMgr.Instance.CurrentClickTileData;
            if (curClickTile == null || curClickTile.Type != (int)MapEntityType.ResourceField)
            {
                return -1;
            }
            MapBuildingEntity buildingEntity = MapEntityMgr.Instance.GetMapBuildingEntity(curClickTile.ServerID);
            if (!buildingEntity)
            {
                return -1;
            }
            if (buildingEntity.EntityVO.Type != (int)MapEntityType.ResourceField)
            {
                return -1;
            }
            //资源负重
            if (buildingEntity && buildingEntity.EntityVO != null && buildingEntity.EntityVO.GatherInfo != null && buildingEntity.EntityVO.GatherInfo.ProductionInfo != null)
            {
                // ResProduction is the load target that the resource fast selection tries to
                // cover.
                return buildingEntity.EntityVO.GatherInfo.ProductionInfo.ResProduction;
            }
            return -1;
        }

        /// <summary>
        /// 计算目标怪物的战力
        /// </summary>
        /// <returns></returns>
        public int CalcTargetMonsterFightCapcity()
        {
            //获取当前坐标信息
            TileData curClickTile = TileGridDataMgr.Instance.CurrentClickTileData;
            // Gives -1 for a non-monster tile or a missing entity. Otherwise the monster's
            // recommended power becomes the target for fast selection.
            if (curClickTile == null || curClickTile.Type != (int)MapEntityType.Monster)
            {
                return -1;
            }

            MonsterEntity monsterEntity = MapEntityMgr.Instance.GetMapMonsterEntity(curClickTile.ServerID);
            if (monsterEntity)
            {
                return monsterEntity.EntityVO.MonsterType.RecommendPower;
            }
            return -1;
        }

        /// <summary>
        /// 拥有一定数量的部队初始化
        /// </summary>
        /// <param name="maxNum"></param>
        public void InitSelectedSoldiersWithMaxMarhcingNum(int maxNum = 0)
        {
            int num = 0;

            // A maxNum of 0 means MaxMarchSoldierNum is used as the budget.
            if (maxNum == 0)
            {
                //获取最大领兵上限
                num = MaxMarchSoldierNum;
            }
            else
            {
                num = maxNum;
            }

            //开始选兵操作
            foreach (KeyValuePair<int, MarchSoliderInfoVO> kvp in FlagSoldiersDic)
            {
                MarchSoliderInfoVO vo = kvp.Value;
                // Greedy fill in sorted order: each type is taken whole until the remaining budget
                // fits inside one type. A budget of 500 over totals of 300 and 400 selects 300,
                // then 200, and stops.
                if (num <= vo.TotolNum)
                {
                    vo.SelectNum = num;
                    break;
                }
                vo.SelectNum = vo.TotolNum;
                num -= vo.SelectNum;
                if (num <= 0)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// 攻击野怪快速选兵
        /// </summary>
        /// <returns></returns>
        public bool FastSelectSolidersWhenAttackingMonster()
        {
            //完成所选士兵战斗力刚好大于野怪战斗力
            int monsterFightCapcity = CalcTargetMonsterFightCapcity();
            int maxNum = MaxMarchSoldierNum;
            // The target is checked before ClearSelectedSoliders, so a failed call leaves the
            // current selection unchanged.
            if (monsterFightCapcity < 0)
            {
                return false;
            }
            ClearSelectedSoliders();

            foreach (KeyValuePair<int, MarchSoliderInfoVO> kvp in FlagSoldiersDic)
            {
                MarchSoliderInfoVO vo = kvp.Value;
                // Each type covers as much of the remaining monster power as it can:
                // ceil(remaining / unit fight), clamped to the garrisoned count. Power 1000 with a
                // type of fight 30 and 20 units selects 20 and leaves 400. A next type of fight 10
                // then selects 40 and leaves 0.
                int selectNum = Mathf.CeilToInt((float)monsterFightCapcity / (float)vo.FightingCapcity);
                selectNum = Mathf.Clamp(selectNum, 0, vo.TotolNum);
                vo.SelectNum = selectNum;
                monsterFightCapcity -= vo.SelectNum * vo.FightingCapcity;

                // The soldier cap is spent along the way. When a type would use the rest of the
                // cap or more, its count is cut to what remains and the loop stops; for example,
                // cap 50 with 60 selected becomes 50.
                if (maxNum > vo.SelectNum)
                {
                    maxNum -= vo.SelectNum;
                }
                else
                {
                    vo.SelectNum = maxNum;
                    break;
                }

                if (monsterFightCapcity <= 0)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 采集资源快速选兵
        /// </summary>
        public bool FastSelectSolidersWhenCollectingResField()
        {
            //计算负重上限、领兵上限
            int targetResLoadMax = CalcTargetResourceBearLoad();
            int maxNum = MaxMarchSoldierNum;
            if (targetResLoadMax < 0)
            {
                return false;
            }
            // Cleared only after the target check succeeds, as in the monster variant.
            ClearSelectedSoliders();

            foreach (KeyValuePair<int, MarchSoliderInfoVO> kvp in FlagSoldiersDic)
            {
                MarchSoliderInfoVO vo = kvp.Value;
                // Per-unit load includes the WeightUp bonus and is rounded up per unit. BearLoad
                // 10 with WeightUp 2000 gives 12, so a target of 1000 asks for ceil(83.3) = 84
                // units of that type.
                int bearLoad = Mathf.CeilToInt(vo.BearLoad * (1f + WeightUp / 10000f));
                int selectNum = Mathf.CeilToInt((float)targetResLoadMax / (float)bearLoad);
                selectNum = Mathf.Clamp(selectNum, 0, vo.TotolNum);
                vo.SelectNum = selectNum;
                targetResLoadMax -= vo.SelectNum * bearLoad;

                if (maxNum > vo.SelectNum)
                {
                    maxNum -= vo.SelectNum;
                }
                else
                {
                    vo.SelectNum = maxNum;
                    break;
                }

                if (targetResLoadMax <= 0)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 清除选中的士兵选择信息
        /// </summary>
        public void ClearSelectedSoliders()
        {
            // The getter builds the dictionary first if it is not cached.
            foreach (KeyValuePair<int, MarchSoliderInfoVO> kvp in FlagSoldiersDic)
            {
                MarchSoliderInfoVO vo = kvp.Value;
                vo.SelectNum = 0;
            }
        }

        /// <summary>
        /// 清除行军采集部队数据
        /// </summary>
        public void Clear()
        {
            // The getter call may build and sort the dictionary just to clear it. What matters is
            // that the field ends up null, so the next read rebuilds from the current server list.
            FlagSoldiersDic.Clear();
            if (m_FlagSoldiersDic != null)
            {
                m_FlagSoldiersDic.Clear();
            }
            m_FlagSoldiersDic = null;
        }
        #endregion
    }
}
