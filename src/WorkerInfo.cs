/// <summary>
/// 城市事物图标详情指向-当前的状态（繁忙，空闲，有建造事物-图标显示锤子）
/// </summary>
public enum WorkerMainType
{
    /// <summary>
    /// Build is 0, so an unset WorkerMainType reads as Build, not Idel.
    /// </summary>
    Build = 0,
    Idel,
    Busy,
}
/// <summary>
/// 大事物类型-发展建造，军队征兵，资源采集
/// </summary>
public enum WorkerShowType
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid show type.
    /// </summary>
    Development = 1,
    Military,
    Resource,
}
