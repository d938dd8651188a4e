/*
 * Holds a monster's map data taken from a server MapEntity. The id, config id, owner, tile
 * position and type are copied, then the WorldTable row for the config id is attached, and for
 * Monster-type entries also the MonsterTable row with the same id. A missing row logs an error and
 * leaves that property, and any later ones, null.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo;

namespace SoltaTo.Map
{
    public class MonsterEntityVO : SoltaTo.Entity.IEntityVO, IMapEntityVO
    {
        public MonsterEntityVO()
        { }

        public MonsterEntityVO(MapEntity entityInfo)
        {
            ServerID = entityInfo.id;
            ConfigID = entityInfo.cfg_id;
            PlayerInfo = entityInfo.owner;
            TilePosition = new Vector2(entityInfo.pos.x, entityInfo.pos.y);
            Type = entityInfo.type;

            WorldPB worldData = TableDataMgr.GetTable<WorldTable>().GetData(ConfigID);
            if (worldData == null)
            {
                Debuger.LogError("id为" + ConfigID + "的怪物不存在");
                return;
            }
            WorldProp = worldData;

            // Only Monster-type entries read the monster table; for other types MonsterType stays
            // null.
            if (Type == (int)MapEntityType.Monster)
            {
                MonsterPB cfgData = TableDataMgr.GetTable<MonsterTable>().GetData(ConfigID);
                if (cfgData == null)
                {
                    Debuger.LogError("id为" + ConfigID + "的资源田配置表不存在");
                    return;
                }

                MonsterType = cfgData;
            }
        }

        public int ServerID { get; set; }

        public int ConfigID { get; set; }

        public MonsterPB MonsterType { get; set; }

        public Vector2 TilePosition { get; set; }

        public BitPlayer PlayerInfo { get; set; }

        public int Type { get; set; }

        public WorldPB WorldProp { get; set; }
    }
}
