/// <summary>
/// 需求类型
/// </summary>
public enum DemandType
{
    Build = 0,  //建筑
    Res,        //资源
    Prop,       //道具
    Time,       //时间
}
