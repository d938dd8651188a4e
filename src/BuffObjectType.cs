/// <summary>
/// Buff的作用对象: 建筑实体/全局
/// </summary>
public enum BuffObjectType
{
    None = 0,
    Entity,     //建筑实体
    Global,     //全局
}
