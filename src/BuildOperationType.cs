/// <summary>
/// 建筑操作类型
/// </summary>
public enum BuildOperationType
{
    /// <summary>
    /// Null means no operation, and BuildingDetailWindow then hides its remove button.
    /// </summary>
    Null = 0,
    Construct,      //建造
    Upgrade,        //升级
    CancleUpgrade,  //取消升级
    Remove,         //拆除
    CancelRemove,   //取消拆除
}
