/// <summary>
/// 狮王属性页: 战斗/资源
/// </summary>
public enum LionAttrType
{
    Battle = 0,
    Resource = 1,
}
