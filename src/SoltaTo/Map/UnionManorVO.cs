/*
 * Holds one alliance's territory: a watched list of building territories whose polygons merge into
 * one outline, with other alliances' outlines cut out. The outline is drawn by a pooled
 * UnionManorPolygon prefab loaded asynchronously. Adding or removing a building calls
 * UpdateUnionTotalPolygon, which branches on the building count. Several buildings are unioned and
 * then differenced with every other alliance in ManorMgr, one building is only differenced, and
 * zero releases the prefab. Clipper gets coordinates scaled by 1000 and rounded to integers, and
 * results are divided back. The prefab can arrive after buildings were added, so its load callback
 * draws the current outline.
 */
using ClipperLib;
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.ObjectPool;
using SoltaTo.Util;

namespace SoltaTo.Map
{
    //联盟领地数据
    public class UnionManorVO : IDisposable
    {
        //联盟id
        public int UnionID { get; private set; }

        //联盟领地类型 我的或敌对领地
        public ManorType ManorTypeData { get; private set; }

        //联盟建筑领地数据
        private ObservableList<UnionBuildingManorVO> buildingManorList = new ObservableList<UnionBuildingManorVO>();
        /// <summary>
        /// Callers add and remove buildings through this list, and its events drive recomputation.
        /// </summary>
        public ObservableList<UnionBuildingManorVO> BuildingManorList { get { return buildingManorList; } }

        //建筑数量
        public int BuildingNum { get { return buildingManorList.Count; } }

        //联盟领地多边形顶点列表
        private List<Vector2> totalPolygonList = new List<Vector2>();
        /// <summary>
        /// totalPolygonList is reassigned by each clip, so a reference obtained earlier does not
        /// see later outlines.
        /// </summary>
        public List<Vector2> TotalPolygonList { get { return totalPolygonList; } }

        //联盟城堡领地多边形顶点列表
        private List<Vector2> unionCastlePolygonList = new List<Vector2>();
        /// <summary>
        /// Set only by the single-castle clip.
        /// </summary>
        public List<Vector2> UnionCastlePolygonList { get { return unionCastlePolygonList; } }

        //联盟领地预制件
        public UnionManorPolygon UnionTotalManorPolygon { get; set; }

        //联盟总城领地数据
        public UnionBuildingManorVO UnionCastleManor { get; private set; }

        //裁剪器放大倍数
        private float scale = 1000f;

        /// <summary>
        /// One clipper is reused, and each clip method resets it first.
        /// </summary>
        private ClipperLib.Clipper clipper = new ClipperLib.Clipper();

        public UnionManorVO(int unionId, ManorType manorType)
        {
            UnionID = unionId;
            ManorTypeData = manorType;

            // The auto-property is still null in a new object, so the load always starts here.
            if (UnionTotalManorPolygon == null)
            {
                // Loading is asynchronous; buildings may be added before LoadPolygonCompelete
                // runs.
                Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/Prefabs/UnionManorPolygon", LoadPolygonCompelete,
                    LoadType.Resources);
            }

            InitEvent();
        }

        private void LoadPolygonCompelete(AssetResource asset)
        {
            // On failure no prefab is set, and later updates skip drawing through their null
            // checks.
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset == null ? "" : asset.path));
                return;
            }

            GameObject entity = SingletonMB<PoolMgr>.Instance.InitPool(asset.resObj, PoolType.Entity);
            entity.transform.parent = Singleton<MapEntityMgr>.Instance.MapEntityRoot;
            entity.layer = LayerMask.NameToLayer("Default");
            entity.transform.localScale = Vector3.one;

            UnionTotalManorPolygon = entity.GetSafeComponent<UnionManorPolygon>();
            // The color comes from the manor type given at construction.
            UnionTotalManorPolygon.SetColorWithManorType(ManorTypeData);
            // Draws an outline that was computed before the prefab arrived.
            if (buildingManorList.Count > 0)
            {
                UnionTotalManorPolygon.UpdateManor(totalPolygonList);
            }
        }

        ~UnionManorVO()
        {
            this.RemoveEvent();
        }

        private void InitEvent()
        {
            buildingManorList.ItemAdded += OnItemAdded;
            buildingManorList.ItemRemoved += OnItemRemoved;
            buildingManorList.ListChanged += OnItemChanged;
            buildingManorList.ListCleared += OnItemClear;

            Singleton<UserDataMgr>.Instance.OnUnionIdChanged += OnManorUnionIdChanged;
        }

        private void RemoveEvent()
        {
            buildingManorList.ItemAdded -= OnItemAdded;
            buildingManorList.ItemRemoved -= OnItemRemoved;
            buildingManorList.ListChanged -= OnItemChanged;
            buildingManorList.ListCleared -= OnItemClear;

            Singleton<UserDataMgr>.Instance.OnUnionIdChanged -= OnManorUnionIdChanged;
        }

        private void OnItemAdded(object sender, ObservableList<UnionBuildingManorVO>.ListChangedEventArgs e)
        {
            // The castle building is remembered so UnionCastleManor can expose it; removal below
            // clears it.
            if (e.item.BuildingType == UnionBuildingType.UnionCastle)
            {
                UnionCastleManor = e.item;
            }

            UpdateUnionTotalPolygon();
        }

        private void OnItemChanged(object sender, ObservableList<UnionBuildingManorVO>.ListChangedEventArgs e)
        {
        }

        private void OnItemRemoved(object sender, ObservableList<UnionBuildingManorVO>.ListChangedEventArgs e)
        {
            if (e.item.BuildingType == UnionBuildingType.UnionCastle)
            {
                UnionCastleManor = null;
            }

            UpdateUnionTotalPolygon();
        }

        private void OnItemClear(object source, EventArgs e)
        {
        }

        private void OnManorUnionIdChanged(int unionId)
        {
            // Same union as the user's gives the SelfAlliance color, anything else EnemyAlliance;
            // ManorTypeData itself is not changed.
            ManorType manorType = unionId == UnionID ? ManorType.SelfAlliance : ManorType.EnemyAlliance;
            // Unity's object test, false for null or destroyed prefabs.
            if (UnionTotalManorPolygon)
            {
                UnionTotalManorPolygon.SetColorWithManorType(manorType);
            }
        }

        private void UpdateUnionTotalPolygon()
        {
            Debuger.Log("多边形的数量:{0}", buildingManorList.Count);
            // With two or more buildings their polygons are merged; with one, its polygon is the
            // start and only foreign areas are cut.
            if (buildingManorList.Count > 1)
            {
                ClipPolygon();
            }
            else if (buildingManorList.Count == 1)
            {
                totalPolygonList = buildingManorList[0].PolygonList;
                ClipPolygonOneCastle();
            }
            else if (buildingManorList.Count == 0)
            {
                if (UnionTotalManorPolygon)
                {
                    SingletonMB<PoolMgr>.Instance.ReleasePool(UnionTotalManorPolygon.gameObject, PoolType.Entity);
                }
                // With no buildings the outline is left as is and nothing is drawn.
                return;
            }

            if (UnionTotalManorPolygon != null)
            {
                UnionTotalManorPolygon.UpdateManor(totalPolygonList);
            }
        }

        /// <summary>
        /// Variant that clears the list before clipping when there are several buildings. With one
        /// building it takes that building's polygon with nothing cut away; the vo argument is not
        /// read.
        /// </summary>
        private void UpdateUnionTotalPolygon(UnionBuildingManorVO vo)
        {
            if (buildingManorList.Count > 1)
            {
                totalPolygonList.Clear();
                ClipPolygon();
            }
            else if (buildingManorList.Count == 1)
            {
                totalPolygonList = buildingManorList[0].PolygonList;
            }
            else if (buildingManorList.Count == 0)
            {
                return;
            }

            if (UnionTotalManorPolygon != null)
            {
                UnionTotalManorPolygon.UpdateManor(totalPolygonList);
            }
        }

        //裁剪多边形
        private void ClipPolygon()
        {
            // All three clears are needed so paths and output from the previous run do not leak
            // into this one.
            clipper.Reset();
            clipper.Clear();
            clipper.m_PolyOuts.Clear();

            List<List<IntPoint>> solution = new List<List<IntPoint>>();

            //裁剪所有的
            for (int i = 0; i < buildingManorList.Count; i++)
            {
                UnionBuildingManorVO vo = buildingManorList[i];
                // A vertex (12.3456, 7.8) becomes (12346, 7800), keeping three decimals of
                // precision.
                var subjectPath = vo.PolygonList.Select(x =>
                    new IntPoint(System.Math.Round(x.x * scale), System.Math.Round(x.y * scale)));

                clipper.AddPath(subjectPath, PolyType.ptSubject, true);
            }

            // NonZero union merges overlapping building polygons into shared outlines.
            clipper.Execute(ClipType.ctUnion, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);

            // With an empty result the error is logged and the previous outline is kept.
            if (solution.Count <= 0)
            {
                Debuger.LogError("多边形裁剪错误");
                return;
            }

            // Only the first result polygon is carried on, so disjoint pieces or holes beyond
            // solution[0] are dropped.
            clipper.AddPath(solution[0], PolyType.ptSubject, true);

            //划掉敌对的
            var values = Singleton<ManorMgr>.Instance.UnionManorDic;
            // Every other alliance's current outline becomes a clip path, and this alliance is
            // skipped by id. The result depends on outlines the others have already computed.
            foreach (var item in values)
            {
                UnionManorVO vo = item.Value;
                if (vo == null)
                {
                    continue;
                }

                int id = item.Value.UnionID;
                if (id != UnionID && vo.TotalPolygonList != null)
                {
                    var TotalPolygonList = vo.TotalPolygonList;

                    var clipPath = TotalPolygonList.Select(x =>
                        new IntPoint(System.Math.Round(x.x * scale), System.Math.Round(x.y * scale)));

                    clipper.AddPath(clipPath, PolyType.ptClip, true);
                }
            }

            // Difference leaves this alliance's area minus any part covered by other alliances.
            clipper.Execute(ClipType.ctDifference, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);

            if (solution.Count <= 0)
            {
                Debuger.LogError("多边形裁剪错误");
                return;
            }

            // Dividing by scale undoes the earlier scaling: 12346 becomes 12.346.
            totalPolygonList = solution[0].Select(x => new Vector2(x.X / scale, x.Y / scale));
        }

        //仅做用一个城堡的时候裁剪
        private void ClipPolygonOneCastle()
        {
            clipper.Reset();
            clipper.Clear();
            clipper.m_PolyOuts.Clear();

            List<List<IntPoint>> solution = new List<List<IntPoint>>();

            // Starts from the single building's polygon, which UpdateUnionTotalPolygon assigned
            // just before.
            var subjectPath = totalPolygonList.Select(x =>
                new IntPoint(System.Math.Round(x.x * scale), System.Math.Round(x.y * scale)));

            clipper.AddPath(subjectPath, PolyType.ptSubject, true);

            //清除敌对领地范围
            var values = Singleton<ManorMgr>.Instance.UnionManorDic;
            foreach (var item in values)
            {
                UnionManorVO vo = item.Value;
                if (vo == null)
                {
                    continue;
                }

                int id = item.Value.UnionID;
                if (id != UnionID && vo.TotalPolygonList != null)
                {
                    var TotalPolygonList = vo.TotalPolygonList;

                    var clipPath = TotalPolygonList.Select(x =>
                        new IntPoint(System.Math.Round(x.x * scale), System.Math.Round(x.y * scale)));

                    clipper.AddPath(clipPath, PolyType.ptClip, true);
                }
            }

            clipper.Execute(ClipType.ctDifference, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);

            if (solution.Count <= 0)
            {
                Debuger.LogError("多边形裁剪错误");
                return;
            }

            totalPolygonList = solution[0].Select(x => new Vector2(x.X / scale, x.Y / scale));
            if (buildingManorList.Count == 1)
            {
                // The castle outline is recorded only when a single building exists.
                unionCastlePolygonList = totalPolygonList;
            }
        }

        //计算城堡覆盖了不同联盟的部分
        private void ClipPolygonSub(UnionBuildingManorVO vo)
        {
            // A new local clipper shadows the field, so the shared one is not disturbed.
            ClipperLib.Clipper clipper = new ClipperLib.Clipper();

            List<List<IntPoint>> solution = new List<List<IntPoint>>();

            //裁剪
            var subjectPath = this.totalPolygonList.Select(x =>
                new IntPoint(System.Math.Round(x.x * scale), System.Math.Round(x.y * scale)));
            var clipPath = vo.PolygonList.Select(x =>
                new IntPoint(System.Math.Round(x.x * scale), System.Math.Round(x.y * scale)));

            clipper.AddPath(subjectPath, PolyType.ptSubject, true);
            clipper.AddPath(clipPath, PolyType.ptClip, true);

            clipper.Execute(ClipType.ctDifference, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);

            // The result is this outline minus the building's polygon, keeping the first piece.
            totalPolygonList = solution[0].Select(x => new Vector2(x.X / scale, x.Y / scale));
        }

        public void Dispose()
        {
            // Clearing fires the list's clear event before the handlers are removed.
            buildingManorList.Clear();
            totalPolygonList.Clear();
            RemoveEvent();
        }
    }
}
