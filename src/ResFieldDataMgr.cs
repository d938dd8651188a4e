/*
 * Singleton that supplies gather speeds and other default attribute values from the
 * AttributeTable. Each resource type's base speed is read on first use and cached in a field that
 * starts at -1. The getter retries while the field still holds -1, so a missing table is looked up
 * again on the next access. GetResFieldGatherSpeed maps a map field type to one of these cached
 * speeds, and the GetGatherAttr variants read a row's DefaultNum either by index name or by
 * numeric ID.
 */
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// 矿点相关数据管理
/// </summary>
public class ResFieldDataMgr : Singleton<ResFieldDataMgr>
{
    /// <summary>
    /// Marks a speed as not loaded yet, and is also the value GetResFieldGatherSpeed returns for
    /// types it does not handle. A table DefaultNum of -1 would look unloaded and be read again on
    /// every access.
    /// </summary>
    private const int defautSpeed = -1;
    
    private int foodGatherSpeed = defautSpeed;

    private int woodGatherSpeed = defautSpeed;

   private int stoneGatherSpeed = defautSpeed;

    private int ironGatherSpeed = defautSpeed;

   private int silverGatherSpeed = defautSpeed;

    private int goldGatherSpeed = defautSpeed;

    /// <summary>
    /// Reads the table on each access; a null result is logged every time but still returned, so
    /// callers check it before use.
    /// </summary>
    private SoltaTo.PB.Table.AttributeTable AttrTable
    {
        get
        {
            SoltaTo.PB.Table.AttributeTable table = TableDataMgr.GetTable<SoltaTo.PB.Table.AttributeTable>();

            if (table == null)
            {
                Debuger.LogError("AttributeTable 获取不到");
            }

            return table;
        }
    }

    /// <summary>
    /// Looks the row up by the enum member's name, so AttrID.FoodGatherSpeed is found by the string
    /// "FoodGatherSpeed"; returns 0 when the table is unavailable.
    /// </summary>
    public int GetGatherAttr(AttrID id)
    {
        int ret = 0;
        AttributeTable _table = AttrTable;
        if (_table != null)
        {
            ret = _table.GetDataByIndex(id.ToString()).DefaultNum;
        }
        return ret;
    }


    /// <summary>
    /// Same lookup, but by the enum's numeric value instead of its name.
    /// </summary>
    public int GetGatherAttr2(AttrID id)
    {
        int ret = 0;
        AttributeTable _table = AttrTable;
        if (_table != null)
        {
            ret = _table.GetData((int)id).DefaultNum;
        }
        return ret;
    }
    /// <summary>
    /// Takes a raw numeric ID; returns 0 when the table is unavailable.
    /// </summary>
    public int GetGatherAttr(int id)
    {
        int ret = 0;
        AttributeTable _table = AttrTable;
        if (_table != null)
        {
            ret = _table.GetData(id).DefaultNum;
        }
        return ret;
    }


    /// <summary>
    /// 粮食家的采集速率
    /// </summary>
    public int FoodGatherSpeed
    {
        get
        {
            // The first successful access reads DefaultNum from the attribute row and caches it.
            // The other five speed properties follow the same pattern, each with its own row.
            if (foodGatherSpeed == defautSpeed)
            {
                var table = AttrTable;
                if (table != null)
                {
                    foodGatherSpeed = table.GetData((int)AttrID.FoodGatherSpeed).DefaultNum;
                }
            }

            return foodGatherSpeed;
        }
    }

    /// <summary>
    /// 伐木场的采集速率
    /// </summary>
    public int WoodGatherSpeed
    {
        get
        {
            if (woodGatherSpeed == defautSpeed)
            {
                var table =AttrTable;
                if (table != null)
                {
                    woodGatherSpeed = table.GetData((int)AttrID.WoodGatherSpeed).DefaultNum;
                }
            }

            return woodGatherSpeed;
        }
    }

    /// <summary>
    /// 采石场的采集速率
    /// </summary>
    public int StoneGatherSpeed
    {
        get
        {
            if (stoneGatherSpeed == defautSpeed)
            {
                var table = AttrTable;
                if (table != null)
                {
                    stoneGatherSpeed = table.GetData((int)AttrID.StoneGatherSpeed).DefaultNum;
                }
            }

            return stoneGatherSpeed;
        }
    }

    /// <summary>
    /// 矿山的采集速率
    /// </summary>
    public int IronGatherSpeed
    {
        get
        {
            if (ironGatherSpeed == defautSpeed)
            {
                var table = AttrTable;
                if (table != null)
                {
                    ironGatherSpeed = table.GetData((int)AttrID.IronGatherSpeed).DefaultNum;
                }
            }

            return ironGatherSpeed;
        }
    }

    /// <summary>
    /// 银矿的采集速率
    /// </summary>
    public int SilverGatherSpeed
    {
        get
        {
            if (silverGatherSpeed == defautSpeed)
            {
                var table = AttrTable;
                if (table != null)
                {
                    silverGatherSpeed = table.GetData((int)AttrID.SilverGatherspeed).DefaultNum;
                }
            }

            return silverGatherSpeed;
        }
    }

    /// <summary>
    /// 金矿的采集速率
    /// </summary>
    public int GoldGatherSpeed
    {
        get
        {
            if (goldGatherSpeed == defautSpeed)
            {
                var table = AttrTable;
                if (table != null)
                {
                    goldGatherSpeed = table.GetData((int)AttrID.GoldGatherspeed).DefaultNum;
                }
            }

            return goldGatherSpeed;
        }
    }

    /// <summary>
    /// 根据资源类型获取采集速度
    /// </summary>
    public int GetResFieldGatherSpeed(SoltaTo.Map.MapResFieldType type)
    {
        // Handles Food, Wood, Stone, Iron and Gold; every other value returns -1.
        switch (type)
        {
            case SoltaTo.Map.MapResFieldType.Food:
                return FoodGatherSpeed;
            case SoltaTo.Map.MapResFieldType.Wood:
                return WoodGatherSpeed;
            case SoltaTo.Map.MapResFieldType.Stone:
                return StoneGatherSpeed;
            case SoltaTo.Map.MapResFieldType.Iron:
                return IronGatherSpeed;
            case SoltaTo.Map.MapResFieldType.Gold:
                return GoldGatherSpeed;
            default:
                return defautSpeed;
        }
    }

}
