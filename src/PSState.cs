/// <summary>
/// 私兵状态: 有/无
/// </summary>
public enum PSState
{
    No = 0,
    Has = 1,
}
