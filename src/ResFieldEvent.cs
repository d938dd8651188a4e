/*
 * Plain data holders for resource fields: per-building-type item and attribute IDs, and each
 * building's capacity, rates, stock and workers, which ResFieldProxy fills and updates.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

internal class ResFieldPublic
{
    public ResFieldPublic() { }
}

public class ResFieldTypeAttr
{
    public int ProduceResItemID;
    public int SpeedAttrID;
    public int MaxAttrID;
    public ResFieldTypeAttr() { }
}

public class ResFieldData
{
    public ResFieldData() { }
    //resField info:
    public int ID { get; set; }
    public int positionID { get; set; }

    public float CurProduction { get; set; }
    public int ProduceResID { get; set; }

    public float Max { get; set; }
    /// <summary>
    /// Hourly production rate; ResFieldProxy divides it by 3600 to get the per-second RealSpeed.
    /// </summary>
    public float Speed { get; set; }
    //小时级转换为秒级
    public float RealSpeed { get; set; }   

    public int ProducePopulationVol { get; set; }
    public int CurPopulation { get; set; }
}
