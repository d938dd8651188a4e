/// <summary>
/// Client-side record of one piece of equipment.
/// </summary>
public class EquipVO
{
    /// <summary>
    /// ser_id is the server-side unique id; cfg_id points into the config table.
    /// </summary>
    public int ser_id;  //装备的服务器ID，唯一性
    public int type;    //装备的类型
    public int cfg_id;  //装备的配置表ID
    public int num;     //装备的数量
}
