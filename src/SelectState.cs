/// <summary>
/// 治疗伤兵的选择状态; each select click moves to the next one in turn.
/// </summary>
public enum SelectState
{
    BaseOnRes = 0,  //按资源选择
    Full = 1,       //全选
    NoSelect = 2,   //不选
}
