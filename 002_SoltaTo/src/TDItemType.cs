/// <summary>
/// 部队详情界面的Item模板
/// </summary>
public enum TDItemType
{
    Statics = 0,    //统计
    Tip,            //提示
    Group,          //分组
    Seperate,       //分隔
}
