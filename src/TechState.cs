/// <summary>
/// 科技状态; the value is TechInfo.state.
/// </summary>
public enum TechState
{
    Unlock = 0,     //未解锁
    Normal = 1,     //可研究
    Researching = 2,//研究中
    Full = 3,       //已满级
}
