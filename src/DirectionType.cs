/// <summary>
/// 八方向朝向, from AIUtil.GetDirection; DirectionDefine holds the vector of each
/// </summary>
public enum DirectionType
{
    forward = 0,
    back,
    left,
    right,
    leftForward,
    leftback,
    rightForward,
    rightback,
}
