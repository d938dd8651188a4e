/// <summary>
/// 对话头像朝向; the value is the Key of the guide dialog's head info
/// </summary>
public enum NpcTowardType
{
    Left = 1,   //朝左
    Right = 2,  //朝右
}
