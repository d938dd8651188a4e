namespace SoltaTo.Map
{
    /// <summary>
    /// 目前不知道什么鬼类型
    /// </summary>
    public enum MapEntityType
    {
        /// <summary>
        /// Plain values 1 to 6, not bits, so they cannot be combined.
        /// </summary>
        None = 0x0,
        /// <summary> Tag 在资源地块预设中为 ResourceField </summary>
        ResourceField = 0x1,
        /// <summary> Tag 在城堡预设中为 Castle </summary>
        Castle = 0x2,
        /// <summary> Tag 在怪物预设中为 Monster </summary>
        Monster = 0x3,
        /// <summary> Tag 在联盟建筑预设中为 UnionBuilding </summary>
        UnionBuilding = 0x4,
        /// <summary> Tag 在行军帐预设中为 MarchTent </summary>
        MarchTent = 0x5,
        /// <summary> Tag 在特殊怪物预设中为 SpecialMonster </summary>
        SpecialMonster = 0x6,
    }
}
