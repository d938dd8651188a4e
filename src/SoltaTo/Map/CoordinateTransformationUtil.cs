/*
 * Static helpers that convert points between the main camera's screen, world and viewport spaces,
 * the UI camera, the model camera and tile grid positions. They also read tile gids from two
 * sources: the first layer of the TMX main map, and a JSON-loaded tile array. Tile-to-world and
 * world-to-tile conversions are all handed to CONTransUtil, and map bounds come from
 * TileGridDataMgr. Gid lookups feed a clickability check against a table and a test of a cell's
 * neighbour pattern.
 */
using UnityEngine;
using TiledSharp;
using SoltaTo.PB.Table;

namespace SoltaTo.Map
{
    public static class CoordinateTransformationUtil
    {
        /// <summary>
        /// Read through the singleton on every access, so it reflects whatever map the data centre
        /// currently holds.
        /// </summary>
        public static TmxMap MainMap
        {
            get { return Singleton<MapScenceDataCenter>.Instance.MainMap; }
        }

        //===================================================================


        //将世界坐标点转换成为一个UI坐标点
        public static Vector3 WorldPosToUIPos(Vector3 worldPoint)
        {
            Camera uicam = Singleton<UIMgr>.Instance.GetUICamera();
            // The main camera projects to pixel coordinates, and the UI camera turns those pixels
            // back into its own world space.
            Vector3 result = Camera.main.WorldToScreenPoint(worldPoint);
            if (uicam != null)
            {
                Vector3 world = uicam.ScreenToWorldPoint(result);
                // Depth is dropped so the point lies on the UI plane.
                world.z = 0;
                return world;
            }

            // Without a UI camera the caller receives main-camera screen coordinates, not UI world
            // coordinates.
            return result;
        }

        //主相机屏幕坐标系->世界坐标点->地图坐标点
        public static Vector2 MainScreenPosToTilePos(Vector2 mainScreenPos)
        {
            var worldPoint= Camera.main.ScreenToWorldPoint(mainScreenPos);
            return WorldPointToTileIndex(worldPoint);
        }
        
        //地图坐标点->世界坐标点->UI坐标点
        public static Vector3 TilePosToUIPos(Vector2 tilePos)
        {
            var worldPoint = TiledCenterPositionToWorldPoint(tilePos);
            return WorldPosToUIPos(worldPoint);
        }

        /// <summary>
        /// Uses the tile's centre, not its top corner, and returns fractions of the main camera's
        /// view with the depth in z.
        /// </summary>
        public static Vector3 TilePosToViewPortPos(Vector2 tilePos)
        {
            var worldPoint = TiledCenterPositionToWorldPoint(tilePos);
            return Camera.main.WorldToViewportPoint(worldPoint);
        }

        //高清晰地图上的世界坐标转换到3D地图模型坐标系上的世界坐标
        public static Vector3 MainWorldPosToModelWolrdPos(Vector3 mainWorldPos)
        {
            // Going through the viewport maps by fraction of the view, so the two cameras can
            // differ in size or projection.
            var viewPort = Camera.main.WorldToViewportPoint(mainWorldPos);
            return GameCamera.ModelCamera.ViewportToWorldPoint(viewPort);
        }


        //===================================================================

        //顶部坐标转世界坐标
        public static Vector2 TiledPositionToWorldPoint(Vector2 tilePos)
        {
            return CONTransUtil.MapToWorldTopPosition3(tilePos);
        }


        //底部坐标转世界坐标
        public static Vector2 TileButtomPostionToWorldPoint(Vector2 tilePos)
        {
            return CONTransUtil.MapToWorldTopPosition2(tilePos);
        }

        //世界坐标转顶部坐标
        public static Vector2 WorldPointToTileIndex(Vector3 worldPos)
        {
            return CONTransUtil.WorldToMapPosition(worldPos);
        }

        public static Vector2 WorldPointToTiledPosition(Vector2 worldPos)
        {
            return CONTransUtil.WorldToMapPosition(worldPos);
        }


        //中心坐标转世界坐标
        public static Vector2 TiledCenterPositionToWorldPoint(Vector2 tilePos)
        {
            return CONTransUtil.MapToWorldPosition(tilePos);
        }


        //===================================================================
        //屏幕中心点转换为地图中心点 - 坐标
        public static Vector2 ScreenCenterToTilePos()
        {
            // Viewport (0.5, 0.5) is the middle of the main camera's view.
            var wolrdPoint = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, -1));
            var tilePos = WorldPointToTileIndex(wolrdPoint);
            // Clamping keeps the result inside 0..MapWidth and 0..MapHeight even when the camera
            // looks past the map edge.
            tilePos.x = Mathf.Clamp(tilePos.x, 0, TileGridDataMgr.MapWidth);
            tilePos.y = Mathf.Clamp(tilePos.y, 0, TileGridDataMgr.MapHeight);
            return tilePos;
        }

        //场景世界位置->模型世界位置
        public static Vector3 ScenceToModalPos(Vector3 scencePos)
        {
            // The screen point's z keeps the distance from the scene camera, and the model camera
            // uses it when unprojecting.
            var viewportpos = GameCamera.SceneCamera.WorldToScreenPoint(scencePos);
            var wPort = GameCamera.ModelCamera.ScreenToWorldPoint(viewportpos);
            wPort = new Vector3(wPort.x, wPort.y, 0);
            return wPort;
        }

        /// <summary>
        /// A cell counts as placed only when its gid from the JSON data has a table row whose
        /// canClick is 1.
        /// </summary>
        public static bool IsTilePosPlaced(Vector2 tilePos)
        {
            if (tilePos.x >= TileGridDataMgr.MapWidth || tilePos.x < 0 || tilePos.y < 0 || tilePos.y >= TileGridDataMgr.MapHeight)
            {
                Debuger.LogError("地图坐标越界");
                return false;
            }

            var gid = GetTileGid2(tilePos);
            if (gid < 0)
            {
                return false;
            }
            // Gids above 100 are folded down before lookup, so 105 and 5 both read row 5.
            if (gid > 100)
            {
                gid -= 100;
            }
            WorldIndividaulFuncPB pb = TableDataMgr.GetTable<WorldIndividaulFuncTable>().GetData(gid);

            if (pb == null)
            {
                return false;
            }
            else
            {
                if (pb.canClick == 1)
                {
                    return true;
                }
                return false;
            }

        }
        //通过坐标获取地表gid
        public static int GetTileGid(Vector2 tilePos)
        {
            if (tilePos.x >= TileGridDataMgr.MapWidth || tilePos.y >= TileGridDataMgr.MapHeight || tilePos.x < 0 || tilePos.y < 0)
            {
                Debuger.LogError("地图坐标越界");
                return -1;
            }
            // This overload reads the TMX map's first layer, while GetTileGid2 reads the JSON tile
            // array.
            var layer = MainMap.Layers[0];

            // Row-major index: with MapWidth 100, tile (3, 2) gives 3 + 2 * 100 = 203.
            int cnt = (int)tilePos.x + (int)tilePos.y * TileGridDataMgr.MapWidth;
            var gid = layer.Tiles[cnt].Gid;

            return gid;
        }

        //通过坐标获取地表gid
        public static int GetTileGid(int x, int y)
        {
            if (x >= TileGridDataMgr.MapWidth || y >= TileGridDataMgr.MapHeight || x < 0 || y < 0)
            {
                Debuger.LogError("地图坐标越界");
                return -1;
            }
            var layer = MainMap.Layers[0];

            int cnt = x + y * TileGridDataMgr.MapWidth;
            var gid = layer.Tiles[cnt].Gid;

            return gid;
        }

        public static int GetTileGid2(Vector2 tilePos)
        {
            // The combined index is range-checked against the loaded data length below before it
            // is used.
            if (tilePos.x >= TileGridDataMgr.MapWidth || tilePos.y >= TileGridDataMgr.MapHeight)
            {
                Debuger.LogError("地图坐标越界");
                return -1;
            }
          
            int cnt = (int)tilePos.x + (int)tilePos.y * TileGridDataMgr.MapWidth;

            if (cnt < 0 || cnt >= Singleton<MapTileDataJsonLoader>.Instance.datas.Datas.Length)
            {
                return -1;
            }

            return Singleton<MapTileDataJsonLoader>.Instance[cnt];
        }

        public static int GetTileGid2(int x, int y)
        {
            if (x >= TileGridDataMgr.MapWidth || y >= TileGridDataMgr.MapHeight || x < 0 || y < 0)
            {
                Debuger.LogError("地图坐标越界");
                return -1;
            }
            // Only the bounds check above guards this index before the loader's indexer is used.
            int cnt = x + y * TileGridDataMgr.MapWidth;
            return Singleton<MapTileDataJsonLoader>.Instance[cnt];
        }

        /// <summary>
        /// True only when none of the four gid groups forms a matching pattern around the cell.
        /// </summary>
        public static bool SpecialTerrain(int x, int y)
        {
            var cliff = SpecialGrid(x, y, 5, 6, 9, 10);
            var side = SpecialGrid(x, y, 7, 8, 11, 12);
            var valley = SpecialGrid(x, y, 13, 14, 17, 18);
            var gorge = SpecialGrid(x, y, 15, 16, 19, 20);
            return cliff & side & valley & gorge;
        }

        /// <summary>
        /// Returns false as soon as any neighbour pattern of the four gids a, b, c, d matches. The
        /// neighbours are read from the TMX layer. Cells off the map yield -1, which never equals
        /// the gids 5 to 20 passed in by SpecialTerrain, so edge cells fail those comparisons.
        /// </summary>
        public static bool SpecialGrid(int x, int y, int a, int b, int c, int d)
        {
            // For example, right neighbour b with lower neighbour a; here y + 1 is the next row in
            // the index.
            if (GetTileGid(x + 1, y) == b && GetTileGid(x, y + 1) == a)
            {
                return false;
            }
            if (GetTileGid(x - 1, y) == b && GetTileGid(x, y + 1) == d)
            {
                return false;
            }
            // All four sides must match here: left a, below c, right d, above b.
            if (GetTileGid(x - 1, y) == a && GetTileGid(x, y + 1) == c && GetTileGid(x + 1, y) == d && GetTileGid(x, y - 1) == b)
            {
                return false;
            }
            if (GetTileGid(x, y - 1) == a && GetTileGid(x + 1, y) == c)
            {
                return false;
            }
            if (GetTileGid(x - 1, y) == c && GetTileGid(x, y - 1) == d)
            {
                return false;
            }
            // No pattern matched, so the cell is not excluded by this gid group.
            return true;
        }
    }
}
