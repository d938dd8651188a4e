/*
 * Keeps one March per server army line and one per PVE id, in two separate dictionaries, and
 * creates, updates, fetches and destroys them on request. CreateMapMarch either refreshes the
 * March already stored for an id or builds a new one. A new March gets the shared MarchCallback
 * before its entities are created. Destruction goes through March.DestroyMarch: it either removes
 * the entry (by id or all at once) or, for marches whose path lies off camera, tears down their
 * objects while the dictionary entry stays. DestroyAllMarch also empties the cached soldier-type
 * sets, and it runs when the singleton is destroyed.
 */
using SoltaTo;
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Util;
namespace SoltaTo.Map
{
    ///<summary>
    ///行军管理
    ///</summary>
    public class MapMarchMgr : Singleton<MapMarchMgr>
    {
        private readonly Dictionary<int, March> marchDict = new Dictionary<int, March>();
        private readonly Dictionary<int, March> pveMarchDict = new Dictionary<int, March>();
        //纪录英雄类型
        private readonly Dictionary<int, HashSet<SoldierType>> lastSoliderTypesDict = new Dictionary<int, HashSet<SoldierType>>();
        //集结军队编号
        private HashSet<int> rallyIds = new HashSet<int>();
        public MapMarchMgr() { }

        /// <summary>
        /// 获取摄像机正在看的行军
        /// </summary>
        public MarchRootEntity CurrentMarchRoot
        {
            get
            {
                // Returns null whenever the scene camera is not following a march.
                if (MapScenceController.Instance.CurrentCameraLookAtMarch == null)
                {
                    return null;
                }

                return MapScenceController.Instance.CurrentCameraLookAtMarch.MarchRoot;
            }
        }


        //所有集结军队的id列表
        public HashSet<int> RallyIds
        {
            get
            {
                return rallyIds;
            }
        }

        /// <summary>
        /// 缓存行军阵型数据
        /// </summary>
        public Dictionary<int, HashSet<SoldierType>> LastSoliderTypesDict { get { return lastSoliderTypesDict; } }

        /// <summary>
        /// 行军讯回调方法
        /// </summary>
        public Callback<object> MarchCallback { get; set; }

        ///<summary>
        ///创建行军
        ///</summary>

        public March CreateMapMarch(ArmyLine armyLine)
        {
            // Rewrites the id on the incoming line itself, so the caller's ArmyLine carries the
            // shifted key afterwards; for example id 57 becomes 1000000057 and gets a dictionary
            // entry apart from id 57.
            if (armyLine.is_back && armyLine.client_action==1004)
            {
                armyLine.id += 1000000000;
            }

            MarchRootVO vo = new MarchRootVO(armyLine);
            // A known id reuses the existing March: the new data is pushed to its entities and it
            // is shown again, instead of a second March being spawned.
            if (marchDict.ContainsKey(armyLine.id))
            {
                marchDict[armyLine.id].UpdateMarch(vo);
                return marchDict[armyLine.id];
            }

            March march = new March();
            // Must be set before CreateMarch, because the entities copy the callback while they
            // are created.
            march.MarchCallBack = MarchCallback;
            // On failure the error is only logged; the March is still stored and returned, with
            // whichever entities were created.
            if (!march.CreateMarch(vo))
            {
                Debuger.LogError("CreateMarch Error");
            }
            marchDict.Add(armyLine.id, march);
            return march;
        }

        public March CreatePVEMarch(Vector2 worldStart,Vector2 worldEnd, int id, int startTime)
        {
            MarchRootVO vo = new MarchRootVO(worldStart,worldEnd,id, startTime);
            // Unlike CreateMapMarch, an id already present returns the stored March unchanged, and
            // the VO built above is discarded.
            if (pveMarchDict.ContainsKey(id))
            {
                return pveMarchDict[id];
            }

            March march = new March();
            march.MarchCallBack = MarchCallback;
            if (!march.CreateMarch(vo))
            {
                Debuger.LogError("CreateMarch Error");
            }
            pveMarchDict.Add(id, march);
            return march;
        }
        ///<summary>
        ///获取行军
        ///</summary>
        public March GetMapMarch(int serverID)
        {
            March march;
            // Returns null after logging when the id is absent, so callers must check the result.
            if (!marchDict.TryGetValue(serverID, out march))
            {
                Debuger.LogError("March ServerID=" + serverID + "Not Find");
            }
            return march;
        }

        public March GetPVEMarch(int id)
        {
            March march;
            if (!pveMarchDict.TryGetValue(id, out march))
            {
                Debuger.LogError("March ServerID=" + id + "Not Find");
            }
            return march;
        }

        /// <summary>
        /// 按id删除行军
        /// </summary>
        public void DestroyPVEMarch(int serverID)
        {
            if (pveMarchDict.ContainsKey(serverID))
            {
                // DestroyMarch(true) also drops the March's own entity and VO references before
                // the entry is removed.
                pveMarchDict[serverID].DestroyMarch(true);
                pveMarchDict[serverID] = null;
                pveMarchDict.Remove(serverID);
            }
        }
        /// <summary>
        /// 清除所有pve行军
        /// </summary>
        public void DestroyAllPVEMarch()
        {
            // Every PVE march is destroyed with removal before the dictionary is emptied, so none
            // stay registered.
            List<March> marchList = pveMarchDict.ToList();
            for (int i = 0; i < marchList.Count; i++)
            {
                marchList[i].DestroyMarch(true);
            }
            pveMarchDict.Clear();
        }

        ///<summary>
        ///清除视野外移动的行军
        ///</summary>
        public void ClearInVisableMarch()
        {
            List<March> dynamicList = new List<March>();
            foreach (KeyValuePair<int, March> pair in marchDict)
            {
                March item = pair.Value;
                if (item == null)
                {
                    Debuger.LogError("entity is null");
                    continue;
                }

                MarchRootVO vo = item.EntityVO;
                if (vo == null)
                {
                    continue;
                }

                // A march counts as out of view when its straight path from start to target does
                // not cross the circle around the camera position with 80% of GameCamera.Radius; a
                // path passing through that circle keeps its march even if both ends lie outside.
                if (!MathUtiExtensions.LineInterCircle(GameCamera.SceneCamera.transform.position, GameCamera.Radius * 0.8f, vo.WorldStartPos, vo.WorldTargetPos))
                {
                    dynamicList.Add(item);
                }
            }

            for (int i = 0; i < dynamicList.Count; ++i)
            {
                // Destroyed with isRemove false, so the March keeps its references and VO and its
                // dictionary entry is not removed; a later CreateMapMarch for the same id goes
                // through UpdateMarch on it.
                dynamicList[i].DestroyMarch(false);
            }

            dynamicList.Clear();
        }
        /// <summary>
        /// 销毁指定行军
        /// </summary>
        public void DestroyMapMarch(int serverID)
        {
            if (marchDict.ContainsKey(serverID))
            {
                marchDict[serverID].DestroyMarch(true);
                marchDict[serverID] = null;
                marchDict.Remove(serverID);
            }
        }

        /// <summary>
        /// 销毁所有行军
        /// </summary>
        public void DestroyAllMarch()
        {
            List<March> marchList = marchDict.ToList();
            for (int i = 0; i < marchList.Count; i++)
            {
                // The default argument is true, so every entity and VO reference is released
                // before the dictionary is cleared.
                marchList[i].DestroyMarch();
            }
            marchDict.Clear();
            
            // Each cached soldier-type set is emptied before the dictionary itself, so any set a
            // caller still holds from LastSoliderTypesDict is left empty as well.
            foreach (var item in lastSoliderTypesDict)
            {
                HashSet<SoldierType> list = item.Value;
                list.Clear();
            }
            lastSoliderTypesDict.Clear();
        }

        //销毁
        public override void OnDestroy()
        {
            // Only the map marches and the soldier-type cache are torn down here; PVE marches are
            // cleared through DestroyAllPVEMarch.
            DestroyAllMarch();
            base.OnDestroy();
        }
    }
}
