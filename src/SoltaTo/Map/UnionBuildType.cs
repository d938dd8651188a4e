namespace SoltaTo.Map
{
    /// <summary>联盟建筑类型</summary>
    public enum UnionBuildType
    {
        /// <summary>无</summary>
        None = 0,
        /// <summary>领地建筑</summary>
        Territory,
        /// <summary>功能性建筑</summary>
        Functionality,
        /// <summary>资源建筑</summary>
        Res,
    }
}
