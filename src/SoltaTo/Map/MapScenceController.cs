/*
 * Drives the world map scene. It loads the camera, map and kingdom border prefabs, wires camera
 * gestures, frame updates and the global teleport event to its handlers, and routes clicks either
 * to tile popups or to following a march. While a march is followed, the camera tracks its root
 * each frame and its popup moves with it. After a drag or teleport, a view request is sent to the
 * server once the screen center has moved more than five tiles from the last request. OnDestroy
 * removes every handler that InitEvent adds.
 */
using UnityEngine;
using SoltaTo.Map.UI;

namespace SoltaTo.Map
{
    public class MapScenceController : Singleton<MapScenceController>
    {
        /// <summary>
        /// 地图的根节点
        /// </summary>
        private GameObject m_MapObj;
        /// <summary>
        /// 更新视野范围的tiled坐标
        /// </summary>
        public Vector2 LastUpdateViewTile = Vector2.zero;
        /// <summary>
        /// 地图的MeshComponent组件
        /// </summary>
        private MeshMapComponent m_meshMap;
        /// <summary>
        /// 摄像机看向的行军线
        /// </summary>
        private March _currentCameraLookAtMarch;
        /// <summary>
        ///摄像机看向的行军线
        /// </summary>
        public March CurrentCameraLookAtMarch
        {
            get
            {
                return this._currentCameraLookAtMarch;
            }
            // Each assignment updates the camera too: null stops following, and a march makes the
            // camera follow its root.
            set
            {
                this._currentCameraLookAtMarch = value;
                if (this._currentCameraLookAtMarch == null)
                {
                    Singleton<GameCameraMgr>.Instance.FollowTrans = null;
                }
                else
                {
                    MarchRootEntity entityRoot = this.CurrentCameraLookAtMarch.MarchRoot;
                    // A march root whose EntityObj is null is followed through its LastTransform.
                    Transform tran = entityRoot.EntityObj == null ? entityRoot.LastTransform : entityRoot.EntityObj.transform;
                    Singleton<GameCameraMgr>.Instance.FollowTrans = tran;
                }
            }
        }
        /// <summary>
        /// 地图的根节点
        /// </summary>
        public GameObject MapObj
        {
            get
            {
                return m_MapObj;
            }
        }
        /// <summary>
        /// 地图的MeshComponent组件
        /// </summary>
        public MeshMapComponent MeshMap
        {
            get
            {
                // The component is looked up lazily once the map has loaded. Until the async map
                // load sets m_MapObj, this returns null and the lookup is tried again on the next
                // access.
                if (m_meshMap == null && MapObj)
                {
                    this.m_meshMap = this.MapObj.GetComponent<MeshMapComponent>();
                }
                return m_meshMap;
            }
        }

        /// <summary>
        /// 初始化: wired on each entry into the map, since leaving it (OnDestroy) takes them off; those
        /// of an earlier entry go first, so each is heard once
        /// </summary>
        private void InitEvent()
        {
            OnDestroy();
            //相机操作事件
            Singleton<GameCameraMgr>.Instance.OnClickEvent += this.OnClickEvent;
            Singleton<GameCameraMgr>.Instance.OnSlideBgnEvent += this.CameraSlideBegin;
            Singleton<GameCameraMgr>.Instance.OnSlideIngEvent += this.CameraSlideIng;
            Singleton<GameCameraMgr>.Instance.OnSlideEndEvent += this.CammeraSlideEnd;
            Singleton<GameCameraMgr>.Instance.OnUpdateEvent += this.OnUpdate;
            // The listener is keyed by name and by the (int, int, Action) signature. OnDestroy
            // must remove it with the same key and types.
            Singleton<GlobalEventMgr>.Instance.AddListener<int, int, System.Action>("GlobalTransmitCoordinate", this.TransmitCoordinate);
        }
        /// <summary>
        /// 初始化地图控制对象
        /// </summary>
        public void InitControlObj()
        {
            // Handlers are wired before the loads start. The three loads are asynchronous, so
            // MapObj and the border may not exist yet when this returns.
            InitEvent();
            //摄像机
            string cameraResPath = "GameMaps/Prefabs/Camera";
            Singleton<ResourceMgr>.Instance.LoadAsync(
                 cameraResPath,
                new Callback<AssetResource>(
                    (AssetResource asset) =>
                    {
                        if (asset == null || asset.resObj == null)
                        {
                            Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                        }
                        else
                        {
                            // The camera instance is not kept; only the map instance is stored.
                            Object.Instantiate(asset.resObj);
                        }
                    }), LoadType.Resources);

            //加载地图
            string mapResPath = "GameMaps/Prefabs/Map2";
            Singleton<ResourceMgr>.Instance.LoadAsync(
                 mapResPath,
                 new Callback<AssetResource>(
                          (AssetResource asset) =>
                              {
                                  if (asset == null || asset.resObj == null)
                                  {
                                      Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                                  }
                                  else
                                  {
                                      // Until this callback runs, m_MapObj stays null. The cast
                                      // with as also gives null if the loaded asset is not a
                                      // GameObject.
                                      m_MapObj = Object.Instantiate(asset.resObj) as GameObject;
                                  }
                              }), LoadType.Resources);

            //加载边界
            string borderResPath = "GameMaps/Prefabs/KingdomBorder";
            Singleton<ResourceMgr>.Instance.LoadAsync(
                 borderResPath,
                 new Callback<AssetResource>(
                        (AssetResource asset) =>
                        {
                            if (asset == null || asset.resObj == null)
                            {
                                Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                            }
                            else
                            {
                                GameObject go = Object.Instantiate(asset.resObj) as GameObject;
                                // The border is parented only if the instantiate and cast produced
                                // a live GameObject.
                                if (go)
                                {
                                    // The border goes under the same root as the map buildings.
                                    go.transform.parent = Singleton<MapEntityMgr>.Instance.MapEntityRoot;
                                }
                            }
                        }), LoadType.Resources);
        }
        /// <summary>
        /// 每帧更新
        /// </summary>
        public void OnUpdate()
        {
            // The screen center's tile is stored as the grid's current center and shown on the
            // coordinate label. The int casts truncate, so (12.7, 30.2) shows as 12, 30.
            Vector2 centerPos = Singleton<TileGridDataMgr>.Instance.CurrentCenterPos = CoordinateTransformationUtil.ScreenCenterToTilePos();
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("UpdateCoordinateLabel", new CurrentCoordinateVO { X = (int)centerPos.x, Y = (int)centerPos.y });
            // Follow is applied again each frame because the march root may switch between
            // EntityObj and LastTransform. The march popup is moved to the same position.
            if (CurrentCameraLookAtMarch != null && CurrentCameraLookAtMarch.MarchRoot != null)
            {
                MarchRootEntity entityRoot = CurrentCameraLookAtMarch.MarchRoot;
                Transform tran = entityRoot.EntityObj == null ? entityRoot.LastTransform : entityRoot.EntityObj.transform;
                Singleton<GameCameraMgr>.Instance.FollowTrans = tran;
                AppFacade.Instance.SendNotification<Vector3>("UpdateMarchRootPopUpMenuPos", tran.position);
            }
        }
        /// <summary>
        /// 摄像机滑动时
        /// </summary>
        /// <param name="sceneCameraPosition"></param>
        /// <param name="modelCameraPosition"></param>
        private void CameraSlideIng(Vector3 sceneCameraPosition, Vector3 modelCameraPosition)
        {
            // Dragging the map ends any march follow and closes its popup. Without a followed
            // march the popup is left alone.
            if (CurrentCameraLookAtMarch != null)
            {
                CurrentCameraLookAtMarch = null;
                Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            }
        }
        /// <summary>
        /// 摄像机滑动结束
        /// </summary>
        /// <param name="sceneCameraPosition"></param>
        /// <param name="modelCameraPosition"></param>
        private void CammeraSlideEnd(Vector3 sceneCameraPosition, Vector3 modelCameraPosition)
        {
            // The drag end only asks for a view update. A request is sent only if the center has
            // moved more than five tiles.
            SendUpdateView(true);
        }
        /// <summary>
        /// 摄像机开始滑动
        /// </summary>
        /// <param name="sceneCameraPosition"></param>
        /// <param name="modelCameraPosition"></param>
        private void CameraSlideBegin(Vector3 sceneCameraPosition, Vector3 modelCameraPosition)
        {
            // The start of a drag drops the followed march in the same way as the drag itself.
            if (CurrentCameraLookAtMarch != null)
            {
                CurrentCameraLookAtMarch = null;
                Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            }
        }
        /// <summary>
        /// 向服务器发消息，更新视野
        /// </summary>
        /// <param name="isOutRange"></param>
        public void SendUpdateView(bool isOutRange = false)
        {
            // Requests are throttled by distance from the last requested center tile. From
            // (100,100), a center of (103,104) is exactly 5 away and sends nothing, while
            // (104,104) is about 5.66 away, sends a request and becomes the new reference.
            // LastUpdateViewTile starts at zero.
            Vector2 screenCenterTiled = CoordinateTransformationUtil.ScreenCenterToTilePos();
            if (Mathf.Abs(Vector2.Distance(screenCenterTiled, LastUpdateViewTile)) > 5)
            {
                AppFacade.Instance.SendNotification<Vector2>("SendUpdateViewReq", screenCenterTiled);
                LastUpdateViewTile = screenCenterTiled;
            }
        }
        /// <summary>
        /// 传送: 摄像机移到地图坐标, 更新视野, 然后回调
        /// </summary>
        private void TransmitCoordinate(int x, int y, System.Action callback)
        {
            // The camera jumps to the world point of the target tile's center before the view
            // update, so the distance check uses the new screen center.
            Singleton<GameCameraMgr>.Instance.JumpToPosition(CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(x, y)));
            SendUpdateView();
            // The callback runs right away, after the view request and not after a server reply.
            callback();
        }
        /// <summary>
        /// 清除视野外的实体
        /// </summary>
        public void ClearInVisable()
        {
            // Both the building entities and the marches outside the view are cleared, each by its
            // own manager.
            Singleton<MapEntityMgr>.Instance.ClearInVisableEntity();
            Singleton<MapMarchMgr>.Instance.ClearInVisableMarch();
        }
        /// <summary>
        /// 摄像机的点击事件
        /// </summary>
        /// <param name="position"></param>
        /// <param name="tf"></param>
        private void OnClickEvent(Vector2 position, Transform tf)
        {
            // A null transform means the click hit no collider, so it is handled as a plain tile
            // click.
            if (tf == null)
            {
                this.HandleClick(position);
            }
            else
            {
                this.HandleClick(position, tf);
            }
        }

        /// <summary>
        /// 点击没有碰撞体的物体
        /// </summary>
        /// <param name="position"></param>
        private void HandleClick(Vector2 position)
        {
            // The newbie guide can block map clicks. When it does, no tile is selected and the
            // guide check is skipped.
            if (!Singleton<NewbieGuideDataMgr>.Instance.IsClickMapScene()) { return; }

            // The screen position is converted to a tile. The tile click logic runs first, and the
            // guide then checks whether the click hit its target.
            Vector2 value = CoordinateTransformationUtil.MainScreenPosToTilePos(position);
            Debuger.Log("<color=red>当前点击位置:[" + value.x + "," + value.y + "]</color>");
            SimulateClickTile(value);
            Singleton<NewbieGuideDataMgr>.Instance.CheckClickTarget();
        }
        /// <summary>
        /// 点击有碰撞体的物体
        /// </summary>
        /// <param name="position"></param>
        /// <param name="tf"></param>
        private void HandleClick(Vector2 position, Transform tf)
        {
            // March objects carry the march id as their name. A name that is not an integer makes
            // the click do nothing.
            if (tf.tag == "MarchArmyTag")
            {
                int marchID;
                if (int.TryParse(tf.name, out marchID))
                {
                    Vector2 value = CoordinateTransformationUtil.MainScreenPosToTilePos(position);
                    this.LookAtMarchRoot(marchID, value);
                }
            }
            else if (tf.tag == "MapEntity3D" || tf.tag == "MapEntity2D")
            {//建筑在hud上点击
                // A click on a building's HUD object is treated as a click on the tile under it.
                this.HandleClick(position);
            }
            else
            {
                // Any other collider stops the follow and hides the popup.
                CurrentCameraLookAtMarch = null;
                Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            }
        }

        /// <summary>
        /// 看向行军
        /// </summary>
        /// <param name="marchID"></param>
        /// <param name="tilePos"></param>
        public void LookAtMarchRoot(int marchID, Vector2 tilePos)
        {
            // Any open popup is closed before the follow toggles.
            if (Singleton<PopUpMenuMgr>.Instance.IsPopUpMenuOpened)
            {
                Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            }

            // A march click toggles following. When a march is already followed, clicking any
            // march, the same or another, only stops the follow.
            if (CurrentCameraLookAtMarch == null)
            {
                CurrentCameraLookAtMarch = Singleton<MapMarchMgr>.Instance.GetMapMarch(marchID);
                if (CurrentCameraLookAtMarch != null)
                {
                    // Show is called only when the manager knows the id; an unknown id leaves no
                    // march followed.
                    CurrentCameraLookAtMarch.Show();
                }
            }
            else
            {
                CurrentCameraLookAtMarch = null;
            }

            Vector2 value = new Vector2();
            if (CurrentCameraLookAtMarch != null && CurrentCameraLookAtMarch.MarchRoot != null)
            {
                MarchRootEntity entityRoot = CurrentCameraLookAtMarch.MarchRoot;
                Vector3 pos = entityRoot.EntityObj == null ? entityRoot.LastTransform.position : entityRoot.EntityObj.transform.position;
                value = CoordinateTransformationUtil.WorldPointToTiledPosition(pos);
                // The march popup opens at the root's current tile only when IsAction returns
                // false for the march.
                if (!CurrentCameraLookAtMarch.IsAction())
                {
                    Singleton<PopUpMenuMgr>.Instance.OpenMarchPopUpMenu(CurrentCameraLookAtMarch, value);
                }
            }
        }
        /// <summary>
        /// 退出
        /// </summary>
        public void QuitLookAtMarchRoot()
        {
            // Leaving the follow also hides the popup, and does so only when a march was followed.
            if (CurrentCameraLookAtMarch != null)
            {
                CurrentCameraLookAtMarch = null;
                Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            }
        }
        /// <summary>
        /// 通过Tilled坐标点击
        /// </summary>
        /// <param name="tilePos"></param>
        public void SimulateClickTile(Vector2 tilePos)
        {
            // Every simulated click hides the arrow and stops the march follow before any check,
            // even for invalid tiles.
            AppFacade.Instance.SendNotification("HIDE_FOUND_HERE_ARROW");
            CurrentCameraLookAtMarch = null;
            if (!Singleton<TileGridDataMgr>.Instance.IsTilePosValid(tilePos))
            {
                return;
            }
            // While the march window is open, clicks on valid tiles do nothing more.
            if (BaseMediator<MarchMediator, MarchWindow>.Instance.View)
            {
                return;
            }

            // The clicked tile is recorded before its type is known, so empty tiles are recorded
            // too.
            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = tilePos;
            MapEntityType tileType = MapDataUtil.HandleTileType(tilePos);
            // An empty tile's cached data is reset and then removed from the grid. The click then
            // closes an open popup, opens a one-grid popup on a placed tile, or otherwise toggles
            // the selection marker.
            if (tileType == MapEntityType.None)
            {
                TileData tileData = Singleton<TileGridDataMgr>.Instance[tilePos];
                if (tileData != null)
                {
                    tileData.Reset();//将数据重置成默认值
                }
                Singleton<TileGridDataMgr>.Instance[tilePos] = null;
                if (Singleton<PopUpMenuMgr>.Instance.IsPopUpMenuOpened)
                {
                    Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
                }
                else if (CoordinateTransformationUtil.IsTilePosPlaced(tilePos))
                {
                    Singleton<PopUpMenuMgr>.Instance.OpenPopUpMenu(tilePos, FloorAreaType.OneGrid, true);
                }
                else if (!Singleton<PopUpMenuMgr>.Instance.IsSelectionOpened)
                {
                    Singleton<PopUpMenuMgr>.Instance.ShowSelection(tilePos, FloorAreaType.OneGrid, false);
                }
                else
                {
                    Singleton<PopUpMenuMgr>.Instance.HideSelection();
                }
                return;
            }
            // On an entity tile the first click closes an open popup. Only a click with no popup
            // open broadcasts the tile data, and only when the grid holds data for that tile.
            if (Singleton<PopUpMenuMgr>.Instance.IsPopUpMenuOpened)
            {
                Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            }
            else
            {
                TileData tileData = Singleton<TileGridDataMgr>.Instance[tilePos];
                if (tileData != null)
                {
                    Singleton<GlobalEventMgr>.Instance.Broadcast<TileData>(
                        "MessageOnClickTile",
                       tileData);//通讯类型，发送的数据
                }
            }
        }//SimulateClickTile

        /// <summary>
        /// 生命周期
        /// </summary>
        public override void OnDestroy()
        {
            // Each unsubscribe mirrors a subscription in InitEvent, so together they leave no
            // handler attached; base.OnDestroy runs after them.
            Singleton<GameCameraMgr>.Instance.OnClickEvent -= this.OnClickEvent;
            Singleton<GameCameraMgr>.Instance.OnSlideBgnEvent -= this.CameraSlideBegin;
            Singleton<GameCameraMgr>.Instance.OnSlideIngEvent -= this.CameraSlideIng;
            Singleton<GameCameraMgr>.Instance.OnSlideEndEvent -= this.CammeraSlideEnd;
            Singleton<GameCameraMgr>.Instance.OnUpdateEvent -= this.OnUpdate;
            Singleton<GlobalEventMgr>.Instance.RemoveListener<int, int, System.Action>("GlobalTransmitCoordinate", this.TransmitCoordinate);
            base.OnDestroy();
        }
    }
}
