/*
 * Keeps a 1200 by 1200 grid of TileData references for the world map, together with the player's
 * castle position and the current view and click state. SetTileData stores one TileData object in
 * every cell of a square footprint, so those cells share one reference. ResetTileDataRef also
 * zeroes that shared object, while ResetTileData only empties the cells. The indexers log an error
 * for out-of-range positions, return null on read and ignore writes. The castle and super-mine
 * checks combine the grid with MapEntityMgr, MapDataUtil and CoordinateTransformationUtil.
 */
using UnityEngine;

namespace SoltaTo.Map
{
    /// <summary>
    /// Describes whatever occupies map tiles. Each constructor sets a different subset of fields,
    /// and the rest keep their defaults, except OwnerStateType, which starts as NoOccu.
    /// </summary>
    public class TileData : IBelongOccuyState
    {
        private EntityOwnerStateType m_ownerStateType = EntityOwnerStateType.NoOccu;

        public TileData() { }

        public TileData(int serverId, int configId, int type, int ownerID, Coordinate coordinate)
        {
            ServerID = serverId;
            ConfigID = configId;
            Type = type;
            CoordinateKXY = coordinate;
            OwnerID = ownerID;
        }

        public TileData(int serverId, int configId, int type, int ownerID, int unionID, Coordinate coordinate)
        {
            ServerID = serverId;
            ConfigID = configId;
            Type = type;
            CoordinateKXY = coordinate;
            OwnerID = ownerID;
            UnionID = unionID;
        }

        public TileData(int serverId, int configId, int type, Coordinate coordinate)
        {
            ServerID = serverId;
            ConfigID = configId;
            Type = type;
            CoordinateKXY = coordinate;
        }

        public int ServerID { get; set; }

        public int Type { get; set; }

        public int ChildType { get; set; }

        public Coordinate CoordinateKXY { get; set; }

        public int TileID { get; set; }

        public int OwnerID { get; set; }

        public int UnionID { get; set; }

        public int ConfigID { get; set; }

        public int State { get; set; }

        public EntityOwnerStateType OwnerStateType
        {
            get { return m_ownerStateType; }
            set { m_ownerStateType = value; }
        }

        public BelongOccuyState BelongOccuyStateType { get; set; }

        /// <summary>
        /// Clears only ServerID, Type, TileID and OwnerID; config id, union, child type, coordinate
        /// and both states keep their values.
        /// </summary>
        public void Reset()
        {
            ServerID = 0;
            Type = 0;
            TileID = 0;
            OwnerID = 0;
        }
    }

    public class TileGridDataMgr : Singleton<TileGridDataMgr>
    {
        /// <summary>
        /// Cells are addressed [x, y], with x checked against MapWidth and y against MapHeight.
        /// Both are 1200, so the array's [MapHeight, MapWidth] shape still fits.
        /// </summary>
        public static readonly int MapHeight = 1200;
        public static readonly int MapWidth = 1200;

        private TileData[,] GridData = new TileData[MapHeight, MapWidth];

        public TileGridDataMgr()
        {
        }

        public UnityEngine.Vector2 SelfCastlePos { get; set; }
        public int SelfCastleID { get; set; }

        /// <summary>
        /// Backing field for SelfCastleCfgID, which SetSelfCastleID also writes directly; it is
        /// separate from SelfCastleID.
        /// </summary>
        private int selfcastleID;
        /// <summary> 主城配置ID </summary>
        public int SelfCastleCfgID
        {
            get { return selfcastleID; }
            set { selfcastleID = value; }
        }
        public UnityEngine.Vector2 CurrentClickTile { get; set; }

        public UnityEngine.Vector2 CurrentCenterPos { get; set; }

        public UnityEngine.Vector2 CurrentCenterTopPos
        {
            // One tile down and left of the centre; centre (10, 20) gives (9, 19).
            get { return CurrentCenterPos - UnityEngine.Vector2.one; }
        }

        public Coordinate CurrentCenterCoordinate { get; set; }

        public TileData CurrentClickTileData
        {
            // This is null when the clicked tile is empty or off the map.
            get { return this[CurrentClickTile]; }
        }

        public TileData this[int x, int y]
        {
            get
            {
                // Valid indices run 0 to 1199 on each axis.
                if (x < 0 || x >= MapWidth || y < 0 || y >= MapHeight)
                {
                    Debuger.LogError("地图越界");
                    return null;
                }
                return GridData[x, y];
            }
            set
            {
                if (x < 0 || x >= MapWidth || y < 0 || y >= MapHeight)
                {
                    Debuger.LogError("地图越界");
                    return;
                }
                GridData[x, y] = value;
            }
        }

        public TileData this[UnityEngine.Vector2 vecIndex]
        {
            get
            {
                // Truncation toward zero means (-0.5, 3) becomes (0, 3) and passes the bounds
                // check, while (-1.2, 3) becomes (-1, 3) and is rejected.
                int x = (int)vecIndex.x;
                int y = (int)vecIndex.y;
                return this[x, y];
            }
            set
            {
                int x = (int)vecIndex.x;
                int y = (int)vecIndex.y;
                this[x, y] = value;
            }
        }

        /// <summary>
        /// Writes the same reference into an area by area square that grows in +x and +y. Origin
        /// (10,20) with area 2 fills (10,20), (11,20), (10,21) and (11,21). Cells past the edge are
        /// skipped with an error log.
        /// </summary>
        public void SetTileData(TileData data, UnityEngine.Vector2 originPos, int area = 1)
        {
            if (area <= 0)
            {
                return;
            }

            for (int i = 0; i < area; ++i)
            {
                for (int j = 0; j < area; ++j)
                {
                    this[new UnityEngine.Vector2(originPos.x + i, originPos.y + j)] = data;
                }
            }
        }

        public void ResetTileDataRef(UnityEngine.Vector2 originPos, int area = 1)
        {
            if (area <= 0)
            {
                return;
            }

            for (int i = 0; i < area; ++i)
            {
                for (int j = 0; j < area; ++j)
                {
                    TileData data = this[new UnityEngine.Vector2(originPos.x + i, originPos.y + j)];

                    if (data != null)
                    {
                        // Reset changes the shared object itself, so every other cell and holder
                        // still pointing at it sees the zeroed ids.
                        data.Reset();
                    }

                    this[new UnityEngine.Vector2(originPos.x + i, originPos.y + j)] = null;
                }
            }
        }

        public void ResetTileData(UnityEngine.Vector2 originPos, int area = 1)
        {
            if (area <= 0)
            {
                return;
            }

            for (int i = 0; i < area; ++i)
            {
                for (int j = 0; j < area; ++j)
                {
                    // Only the references are dropped; the TileData objects keep their values.
                    this[new UnityEngine.Vector2(originPos.x + i, originPos.y + j)] = null;
                }
            }
        }

        /// <summary> 获取主城配置ID </summary>
        public void SetSelfCastleID()
        {
            var castle = Singleton<CityEntityMgr>.Instance.GetCityEntitySingle(BuildType.Castle);
            if (castle)
            {
                // The config id is the castle level plus 20000, so level 5 gives 20005. It stays
                // unchanged when no castle entity is found.
                selfcastleID = castle.EntityVO.Level + 20000;
            }
        }

        /// <summary>
        /// 获取自己城堡是否可见
        /// </summary>
        public bool IsSelfCastleVisiable()
        {
            Vector3 vecViewPortPos = CoordinateTransformationUtil.TilePosToViewPortPos(SelfCastlePos);
            // Counts as visible only when strictly inside the viewport on both axes; a castle
            // exactly on an edge counts as hidden.
            if (vecViewPortPos.x <= 0 || vecViewPortPos.x >= 1 || vecViewPortPos.y <= 0 || vecViewPortPos.y >= 1)
            {
                return false;
            }
            return true;
        }

        public bool IsTilePosValid(int x, int y)
        {
            // Same 0 to 1199 range as the indexer, but with no error log.
            if (x < 0 || x > MapWidth - 1 || y < 0 || y > MapHeight - 1)
            {
                return false;
            }
            return true;

        }

        public bool IsTilePosValid(UnityEngine.Vector2 tilePos)
        {
            return IsTilePosValid((int)tilePos.x, (int)tilePos.y);
        }

        public bool IsTilePosPlaced(UnityEngine.Vector2 tilePos)
        {
            // An off-map position reads as null here, after the indexer logs an error, and then
            // falls through to the utility check.
            TileData placedPos = this[tilePos];
            if (placedPos != null)
            {
                // Returns false as soon as the grid already holds data at this tile; otherwise
                // CoordinateTransformationUtil decides.
                return false;
            }

            return CoordinateTransformationUtil.IsTilePosPlaced(tilePos);
        }

        /// <summary>
        /// 是否点击了保护中的城市
        /// </summary>
        public bool IsCurrentClickCastleProtected()
        {
            TileData data = CurrentClickTileData;
            if (data != null)
            {
                // Only castle tiles are looked up, through their ServerID in MapEntityMgr; any
                // other type is reported as unprotected.
                if (data.Type == (int)MapEntityType.Castle)
                {
                    MapBuildingEntity castleEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(data.ServerID);
                    if (castleEntity)
                    {
                        if (castleEntity.EntityVO.IsProtected())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 自己玩家是否处于保护状态
        /// </summary>
        public bool IsSelfCastleProtected()
        {
            // Relies on SelfCastleID being set to the castle's server id; if no entity matches, it
            // reports false.
            MapBuildingEntity castleEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(SelfCastleID);
            if (castleEntity)
            {
                if (castleEntity.EntityVO.IsProtected())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 限制坐标在地图格子范围内
        /// </summary>
        public UnityEngine.Vector2 ClampVector2InMapRange(UnityEngine.Vector2 origin)
        {
            // Clamps each axis to 0 to 1199, so (-5, 1300) becomes (0, 1199).
            return MapMathUtil.ClampVector2(origin, Vector2.zero, new Vector2(MapWidth - 1, MapHeight - 1));
        }

        /// <summary>
        /// 判断所点击的坐标是否是城堡
        /// </summary>
        public bool IsTargetSelfCastle(UnityEngine.Vector2 pos)
        {
            // The castle covers the 2 by 2 block starting at SelfCastlePos; a castle at (50,60)
            // matches (50,60), (50,61), (51,60) and (51,61).
            Vector2 selfCastleUpPos = new Vector2(SelfCastlePos.x, (SelfCastlePos.y + 1));
            Vector2 selfCastleRightPos = new Vector2((SelfCastlePos.x + 1), SelfCastlePos.y);
            Vector2 selfCastleRightUpPos = new Vector2((SelfCastlePos.x + 1), (SelfCastlePos.y + 1));

            if (SelfCastlePos == pos || selfCastleUpPos == pos || selfCastleRightPos == pos ||
                selfCastleRightUpPos == pos)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否是指定的超级矿并被自己占领
        /// </summary>
        public bool IsSelfCollectingSuperMine(TileData data)
        {
            // The caller must pass non-null data, because this overload reads ChildType directly.
            if (MapDataUtil.IsUnionSuperMine(data.ChildType)
                && data.BelongOccuyStateType.MapOccupyState == MapOccupy.SelfOccupy)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 自己正在采集超级矿
        /// </summary>
        public bool IsSelfCollectingSuperMine()
        {
            // Applies the same super-mine and self-occupy test to the clicked tile, returning
            // false when that tile is empty or off the map.
            TileData data = CurrentClickTileData;
            if (data != null && MapDataUtil.IsUnionSuperMine(data.ChildType)
                && data.BelongOccuyStateType.MapOccupyState == MapOccupy.SelfOccupy)
            {
                return true;
            }

            return false;
        }
    }
}
