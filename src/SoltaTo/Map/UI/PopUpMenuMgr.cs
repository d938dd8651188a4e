/*
 * Builds and drives the world-map pop-up menu and its tile selection marker. PopUpMenuMgr works
 * out which buttons apply to a clicked tile or to the selected march by matching rows in the world
 * function tables. It also lays out button offsets on a semicircle and loads or releases the
 * selection prefab. Opening and hiding never touch the window directly; they send named
 * notifications. WorldMapPopUpMenuMediator listens for those names, creates the window on first
 * show, asks the manager for the button list and closes the window on hide. IsPopUpMenuOpened
 * makes repeated open or hide calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// Singleton holding the open flag, the tile the menu belongs to and the one selection marker
    /// object currently taken from the resource pool.
    /// </summary>
    public class PopUpMenuMgr : Singleton<PopUpMenuMgr>
    {

        /// <summary>
        /// 弹出菜单半径
        /// </summary>
        public const int PopUpBtnRadius = 150;

        /// <summary>
        /// 是否打开弹出菜单
        /// </summary>
        public bool IsPopUpMenuOpened { get; private set; }

        /// <summary>
        /// 选中框是否显示
        /// </summary>
        public bool IsSelectionOpened { get; set; }

        /// <summary>
        /// 圆心对应地图点
        /// </summary>
        public Vector2 MenuTilePos { get; set; }
        /// <summary>
        /// 选中框
        /// </summary>
        private GameObject selection;

        /// <summary>
        /// 地图弹出菜单
        /// </summary>
        private Dictionary<int, MapPopUpItemVO> m_MapPopUpItemVODic;

        /// <summary>
        /// 获取地图弹出菜单字典数据
        /// </summary>
        public Dictionary<int, MapPopUpItemVO> MapPopUpItemVODic
        {
            get
            {
                var wordButtonList = TableDataMgr.GetTable<WorldButtonTable>().GetAllData();

                // The dictionary is built once, on first access, from every WorldButtonTable row
                // and keyed by row ID; later reads return the same instance. ToDictionary throws
                // if two rows share an ID.
                if (null == m_MapPopUpItemVODic)
                {
                    m_MapPopUpItemVODic = wordButtonList.ToDictionary(
                        k => k.ID,
                        v => new MapPopUpItemVO()
                        {
                            MapPopUpItemContent = v.Icon,
                            MapPopUpItemLabel = v.Name,
                            FuncID = v.ID,
                        });
                }


                return m_MapPopUpItemVODic;
            }
        }

        /// <summary>
        /// 计算菜单按钮坐标点
        /// </summary>
        /// <param name="total"></param>
        /// <returns></returns>
        public Vector2[] CalcCirclePos(int total)
        {
            // Zero or negative counts log an error and return null rather than an empty array, so
            // callers must test for null.
            if (total <= 0)
            {
                Debuger.LogError("菜单个数不能小于等于 0");
                return null;
            }

            var posArray = new Vector2[total];


            // A lone button sits straight above the centre at (0, 150).
            if (total == 1)
            {
                posArray[0] = new Vector2(0, PopUpBtnRadius);
            }
            else if (total >= 2)
            {
                // The angle step splits a half circle into total-1 gaps, so buttons run from the
                // left end (angle π) across the top to the right end (angle 0). For total = 3 the
                // step is π/2, giving (-150, 0), (0, 150) and (150, 0).
                var perRadin = Mathf.PI / (total - 1);

                for (var i = 0; i < total; i++)
                {
                    posArray[i] = new Vector2(PopUpBtnRadius * Mathf.Cos(Mathf.PI - i * perRadin),
                        PopUpBtnRadius * Mathf.Sin(Mathf.PI - i * perRadin));
                }
            }

            return posArray;
        }

        /// <summary>
        /// 获取地图弹出菜单
        /// </summary>
        /// <param name="tilePos">点击的迷雾地图点</param>
        /// <returns>弹出菜单</returns>
        public List<WorldButtonPB> GetMapTileFuncType(Vector2 tilePos)
        {
            //通用菜单
            var funcIds = new List<int>();
            //菜单项实列列表
            var popList = new List<WorldButtonPB>();
            //进入行缩短菜单显示
            if (Singleton<MapMarchMgr>.Instance.CurrentMarchRoot)
            {
               // A selected march takes precedence over the clicked tile, so tilePos is ignored on
               // this branch.
               var vo = Singleton<MapMarchMgr>.Instance.CurrentMarchRoot.EntityVO;
                var info = new WorldQueueFuncPB();
                var list2 = TableDataMgr.GetTable<WorldQueueFuncTable>().GetAllData();
                // A row must exist for the march's action type, step and belong state, because its
                // Button list is read straight away.
                info = list2.Find(x => x.ObjectID == (int)vo.ActionType && 
                                       x.Step == (int)vo.StepType &&
                                       x.Belong == (int)vo.BelongOccuyStateType.MapBelongState);
                // funcIds now refers to the row's own list object, not a copy.
                funcIds = info.Button;
                //播放音效
                AppFacade.Instance.SendNotification("play_sound_on_march_queue_click", info.ID);
            }
            else
            {
                // The indexer yields null for a fogged tile, which takes the last branch below.
                var tileData = Singleton<TileGridDataMgr>.Instance[tilePos];

                if (null != tileData)//不为迷雾地块
                {
                    // Ownership is recomputed from the live castle entity before the table lookup.
                    // The result is written to the tile data and the entity, and stored over the
                    // building's Range of tiles, so the lookup below matches current ownership.
                    if (tileData.Type == (int)MapEntityType.Castle)//刷新城市的归属信息
                    {
                        var castle = Singleton<MapEntityMgr>.Instance
                            .GetMapBuildingEntity(tileData.ServerID);

                        if (castle)
                        {
                            tileData.BelongOccuyStateType = MapDataUtil.GetMapCastleBelongOccuyState(castle.EntityVO);
                            castle.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;
                            Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, tilePos, castle.EntityVO.WorldProp.Range);
                        }
                    }
                    else if (tileData.Type == (int)MapEntityType.UnionBuilding)//刷新盟城的归属信息
                    {
                        var unionCastle = Singleton<MapEntityMgr>.Instance
                            .GetUnionBuildingEntity(tileData.ServerID);

                        if (unionCastle)
                        {
                            // Same refresh as for castles, using the union-building ownership
                            // rule.
                            tileData.BelongOccuyStateType = MapDataUtil.GetUnionBuildingBelongOccuyState(unionCastle.EntityVO);
                            unionCastle.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;
                            Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, tilePos, unionCastle.EntityVO.WorldProp.Range);
                        }
                    }

                    // Union buildings need their own table, which is keyed by ChildType and build
                    // state instead of Type alone.
                    if (tileData.Type != (int)MapEntityType.UnionBuilding)
                    {
                        var info = new WorldFuncPB();
                        var list = TableDataMgr.GetTable<WorldFuncTable>().GetAllData();
                        // Matches object type together with belong and occupy state; a row must
                        // exist for that combination.
                        info = list.Find(x => x.ObjectID == tileData.Type &&
                                              x.Belong == (int)tileData.BelongOccuyStateType.MapBelongState &&
                                              x.Occupy == (int)tileData.BelongOccuyStateType.MapOccupyState);
                        funcIds = info.Button;
                        //播放音效
                        AppFacade.Instance.SendNotification("play_sound_on_world_entity_click", info.ID);
                    }
                    else
                    {
                        var list = TableDataMgr.GetTable<WorldAllianceFuncTable>().GetAllData();
                        // BiuldFinish is compared with the tile's State, so finished and
                        // unfinished union buildings can show different buttons.
                        var info = list.Find(x => x.ObjectID == tileData.ChildType &&
                                                  x.Belong == (int) tileData.BelongOccuyStateType.MapBelongState &&
                                                  x.Occupy == (int) tileData.BelongOccuyStateType.MapOccupyState &&
                                                  x.BiuldFinish == tileData.State);
                        // No click sound is sent on this path, unlike the other tile branches.
                        funcIds = info.Button;
                    }
                }
                else
                {
                    // Fogged tiles always use row 1 of WorldFuncTable.
                    WorldFuncPB info = new WorldFuncPB();
                    info = TableDataMgr.GetTable<WorldFuncTable>().GetData(1);
                    AppFacade.Instance.SendNotification("play_sound_on_world_entity_click", info.ID);
                    
                    // Button 14 is kept only for a player who is in a union (UnionID not 0) and
                    // holds the UnionFestActivity permission. In every other case it is removed.
                    // These Add and RemoveAll calls change the row's Button list itself.
                    if (Singleton<UserDataMgr>.Instance.UnionID != 0)
                    {
                        var has = Singleton<UnionMemberDataCenter>.Instance.CheckPerms((int)UnionPermType.UnionFestActivity);
                        if (has)
                        {
                            funcIds = info.Button;
                            // The Contains check stops a second 14 being added when the list
                            // already has one.
                            if (!funcIds.Contains(14))
                            {
                                funcIds.Add(14);
                            }
                        }
                        else
                        {
                            funcIds = info.Button;
                            funcIds.RemoveAll(x => x == 14);
                        }
                    }
                    else
                    {
                        funcIds = info.Button;
                        funcIds.RemoveAll(x => x == 14);
                    }
                }
            }

            // Each ID is turned into its WorldButtonTable row, keeping the order of funcIds.
            popList = funcIds.Select(buttonID => TableDataMgr.GetTable<WorldButtonTable>().GetData(buttonID)).ToList();
            return popList;

        }

        /// <summary>
        /// 打开弹出菜单
        /// </summary>
        /// <param name="tilePos">点击圆心坐标</param>
        /// <param name="floorArea">地块占格大小</param>
        /// <param name="isShowSelection">是否显示选中框</param>
        public void OpenPopUpMenu(Vector2 tilePos, FloorAreaType floorArea = FloorAreaType.OneGrid, bool isShowSelection = true)
        {
            //关闭选中框
            if (!IsPopUpMenuOpened)
            {
                // Clears any marker left from an earlier selection before a new one may be shown.
                HideSelection();

                // Show is sent before the coordinate update. The mediator's coordinate handler
                // does nothing without a window, and the show handler is what creates it on first
                // use.
                AppFacade.Instance.SendNotification("ShowWorldMapPopUpMenuWindow", tilePos);
                AppFacade.Instance.SendNotification("UpdateWorldMapPopUpMenuCoordinate", tilePos);
                // Set only after both notifications, and guarded above, so a second call while
                // open neither rebuilds the menu nor adds another marker.
                IsPopUpMenuOpened = true;


                if (isShowSelection)
                {
                    // Always shown in the clickable state; the red animation is reached only
                    // through direct ShowSelection calls with canClick false.
                    ShowSelection(tilePos, floorArea, true);
                }
            }
        }

        /// <summary>
        /// 隐藏弹出菜单
        /// </summary>
        public void HidePopUpMenu()
        {
            // When the menu is not open this does nothing, including leaving any shown selection
            // marker in place.
            if (IsPopUpMenuOpened)
            {
                AppFacade.Instance.SendNotification("HideWorldMapPopUpMenuWindow");
                IsPopUpMenuOpened = false;

                // The marker goes back to the pool together with the menu.
                HideSelection();
            }
        }

        /// <summary>
        /// 打开行军菜单
        /// </summary>
        /// <param name="march"></param>
        /// <param name="tilePos"></param>
        public void OpenMarchPopUpMenu(March march, Vector2 tilePos)
        {
            // Closes any open menu and its marker first, so a null march still leaves the menu
            // closed.
            HidePopUpMenu();

            if (march == null)
                return;

            AppFacade.Instance.SendNotification("ShowWorldMapPopUpMenuWindow", tilePos);
            // The window opens for tilePos, but the coordinate label shows the march's target
            // position.
            AppFacade.Instance.SendNotification("UpdateWorldMapPopUpMenuCoordinate", march.EntityVO.TargetPos);
            // Unlike OpenPopUpMenu there is no open check and no selection marker here.
            IsPopUpMenuOpened = true;
        }

        /// <summary>
        /// 显示选中框
        /// </summary>
        /// <param name="tilePos"></param>
        /// <param name="floorArea"></param>
        public void ShowSelection(UnityEngine.Vector2 tilePos, FloorAreaType floorArea ,bool canClick = true)
        {
            // Takes a marker instance from the common pool; HideSelection returns it.
            selection = Singleton<ResourceMgr>.Instance.LoadObject("GameMaps/Prefabs/selection"
                , ResourceMgr.PoolType.common, LoadType.Resources);

            Animator anim = selection.GetComponent<Animator>();
            if (anim)
            {
                // Pooled instances may come back with the animator disabled, so it is switched on
                // before any state is played.
                if (!anim.enabled)
                {
                    anim.enabled = true;
                }
                if (!canClick)
                {
                    // Not-clickable selections play the red state; clickable ones keep the
                    // animator's default state.
                    anim.Play("selectionRed");
                }
            }
            // Puts the marker on layer 0 and under the map entity root so it moves with map
            // entities.
            selection.layer = 0;
            selection.transform.parent =  Singleton<MapEntityMgr>.Instance.MapEntityRoot;
            
            
            // Four-grid objects are centred on their entity rather than on the tile. Castle,
            // monster and union building are looked up in that order by the clicked tile's
            // ServerID, and a later match overwrites an earlier position.
            if (floorArea == FloorAreaType.FourGrid)
            {
                //不需要在主方法中处理缩放大小
                selection.transform.localScale = Vector3.one;
                var tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                if (tileData != null)
                {
                    var castle = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tileData.ServerID);

                    if (castle)
                    {
                         selection.transform.position = castle.EntityObj.transform.position;
                    }

                    var monster = Singleton<MapEntityMgr>.Instance
                       .GetMapMonsterEntity(tileData.ServerID);
                    if (monster)
                    {
                        selection.transform.position = monster.EntityObj.transform.position;
                    }

                    var unionCastle = Singleton<MapEntityMgr>.Instance
                        .GetUnionBuildingEntity(tileData.ServerID);
                    if (unionCastle)
                    {
                        selection.transform.position = unionCastle.EntityObj.transform.position;
                    }

                    Vector3 pos = selection.transform.position;
                    // z is pinned to -15 in every branch, whatever the entity's own depth.
                    selection.transform.position = new Vector3(pos.x,pos.y,-15);
                }
            }
            else if (floorArea == FloorAreaType.NineGrid)
            {
                //不需要在主方法中处理缩放大小
                selection.transform.localScale = Vector3.one*1.5f;
                //计算坐标
                var pos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);
                selection.transform.position = new Vector3(pos.x,pos.y,-15);
            }
            else
            {
                //不需要在主方法中处理缩放大小
                selection.transform.localScale = Vector3.one*0.5f;
                //计算坐标
                var pos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);
                selection.transform.position = new Vector3(pos.x,pos.y,-15);
            }
            IsSelectionOpened = true;
        }

        /// <summary>
        /// 隐藏选中框
        /// </summary>
        public void HideSelection()
        {
            // Only a held marker is released, but the flag is cleared either way.
            if (selection != null)
            {
                Singleton<ResourceMgr>.Instance.ReleaseCommonObj(selection);
                selection = null;
            }
            IsSelectionOpened = false;
        }
    }

    /// <summary>
    /// Mediator that owns the pop-up window for its whole life: it creates the window on the show
    /// notifications, fills it with buttons and closes it on hide.
    /// </summary>
    public class WorldMapPopUpMenuMediator : BaseMediator<WorldMapPopUpMenuMediator, WorldMapPopUpMenuWindow>
    {
        /// <summary>
        /// Passes null as the initial view; the window is created on demand by the show handlers.
        /// </summary>
        public WorldMapPopUpMenuMediator() : base(null)
        {
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        private void AddEvent()
        {
            // Listeners are bound by child path inside the window and only while a window exists.
            if (View)
            {
                View.AddListener("SpriteMarchAndGoBack/SpriteBtnSharing", OnSpriteBtnSharing);
                View.AddListener("SpriteMarchAndGoBack/SpriteBtnEnShrine",OnSpriteBtnEnShrine);
            }
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener("SpriteMarchAndGoBack/SpriteBtnSharing", OnSpriteBtnSharing);
                View.RemoveListener("SpriteMarchAndGoBack/SpriteBtnEnShrine",OnSpriteBtnEnShrine);
            }
        }

        /// <summary>
        /// Every name listed here needs a matching case in HandleNotification, or it is received
        /// and ignored.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            var notifications = new List<string>();

            notifications.Add("ShowWorldMapPopUpMenuWindow");
            notifications.Add("HideWorldMapPopUpMenuWindow");

            notifications.Add("UpdateWorldMapPopUpMenuCoordinate");

            notifications.Add("UpdateWorldMapPopUpMenuResYield");

            notifications.Add("ShowMarchRootPopUpMenuWindow");
            notifications.Add("UpdateMarchRootPopUpMenuPos");
            return notifications;
        }

        /// <summary>
        /// Each case unpacks the notification body as the payload type its handler expects.
        /// </summary>
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowWorldMapPopUpMenuWindow":
                    notification.Receive<Vector2>(HandleShowWorldMapPopUpMenuWindow);
                    break;
                case "HideWorldMapPopUpMenuWindow":
                    notification.Receive(HandleHideWorldMapPopUpMenuWindow);
                    break;
                case "UpdateWorldMapPopUpMenuCoordinate":
                    notification.Receive<Vector2>(HandleUpdateWorldMapPopUpMenuCoordinate);
                    break;
                case "UpdateWorldMapPopUpMenuResYield":
                    notification.Receive<ResFieldGatherInfo>(HandleUpdateGatheringInfo);
                    break;
                case "ShowMarchRootPopUpMenuWindow":
                    notification.Receive(HandleShowMarchRootPopUpMenuWindow);
                    break;
                case "UpdateMarchRootPopUpMenuPos":
                    notification.Receive<Vector3>(HandleUpdateMarchRootPopUpMenuPos);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 处理打开弹窗事件
        /// </summary>
        private void HandleShowWorldMapPopUpMenuWindow(Vector2 tilePos)
        {
            // The window is pushed on the scene layer only when none exists, and button events are
            // wired once at that moment.
            if (View == null)
            {
                View = Singleton<UIMgr>.Instance.PushUI<WorldMapPopUpMenuWindow>("Prefabs/UI/Panel/WorldMap/WorldMapPopupMenu Panel", UIMgr.Layer.Scene);
                AddEvent();
            }

            if (View)
            {
                // The button list is built from tilePos before MenuTilePos is stored, so it never
                // relies on the stored value.
                var popUpList = Singleton<PopUpMenuMgr>.Instance.GetMapTileFuncType(tilePos);

                Singleton<PopUpMenuMgr>.Instance.MenuTilePos = tilePos;

                View.MenuTile = tilePos;

                // Resets the window's scale before the buttons are built.
                View.transform.localScale = Vector3.one;

                View.InitPopUpBtnItem(popUpList);
            }
        }


        /// <summary>
        /// 处理打开行军弹窗事件
        /// </summary>
        private void HandleShowMarchRootPopUpMenuWindow()
        {
            // Only makes sure the window exists; it does not build tile buttons.
            if (View == null)
            {
                View = Singleton<UIMgr>.Instance.PushUI<WorldMapPopUpMenuWindow>("Prefabs/UI/Panel/WorldMap/WorldMapPopupMenu Panel", UIMgr.Layer.Scene);
                AddEvent();
            }
        }

        /// <summary>
        /// 更新行军菜单定位
        /// </summary>
        /// <param name="worldPos">世界坐标</param>
        private void HandleUpdateMarchRootPopUpMenuPos(Vector3 worldPos)
        {
            if (View)
            {
                // Keeps the window tracking a moving march by its world position.
                View.UpdateLookingAtPos(worldPos);
            }
        }

        /// <summary>
        /// 处理关闭弹窗事件
        /// </summary>
        private void HandleHideWorldMapPopUpMenuWindow()
        {
            // Listeners are removed before the window closes, and View is nulled so the next show
            // notification creates a fresh window.
            if (View)
            {
                RemoveEvent();
                View.CloseWindow();
                View = null;
            }
        }

        /// <summary>
        /// 处理更新弹窗坐标显示事件
        /// </summary>
        /// <param name="tilePos"></param>
        private void HandleUpdateWorldMapPopUpMenuCoordinate(Vector2 tilePos)
        {
            if (View)
            {
                // The position is truncated to whole tile coordinates for the label; for example
                // (12.7, 3.2) shows as 12, 3.
                View.UpdateMarchCoordinateLabel((int)tilePos.x, (int)tilePos.y);
            }
        }

        /// <summary>
        /// 处理更新采集信息
        /// </summary>
        /// <param name="info"></param>
        private void HandleUpdateGatheringInfo(ResFieldGatherInfo info)
        {
            // Null gather info is dropped before the window is touched.
            if (info == null)
            {
                return;
            }

            if (View)
            {
                View.UpdateResFieldGatherInfo(info);
            }
        }

        /// <summary>
        /// 处理按钮分享按钮点击事件
        /// </summary>
        private void OnSpriteBtnSharing()
        {
            // Shares the tile stored as the current click in TileGridDataMgr, not MenuTilePos.
            AppFacade.Instance.SendNotification("OpenMapMarkPopupWindow",Singleton<TileGridDataMgr>.Instance.CurrentClickTile);
        }

        private void OnSpriteBtnEnShrine()
        {
            
        }
    }
}
