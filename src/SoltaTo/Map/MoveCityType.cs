namespace SoltaTo.Map
{
    /// <summary>迁城远近类型</summary>
    public enum MoveCityType
    {
        /// <summary>普通</summary>
        Normal = 1,
        /// <summary>邀请的</summary>
        Invited = 2
    }
}
