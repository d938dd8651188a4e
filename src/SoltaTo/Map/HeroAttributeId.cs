namespace SoltaTo.Map
{
    /// <summary>
    /// 行军用到的领主属性ID (ServerDataMgr.GetHeroAttrByID)
    /// </summary>
    public enum HeroAttributeId
    {
        /// <summary>
        /// Values are lookup IDs, so they cannot be renumbered.
        /// </summary>
        MAX_ARMY_COUNT = 30002,         //最大领兵数量
        TROOP_MARCH_SPEEDUP = 30003,    //行军速度提升
        GM_ATK_SPEEDUP = 30004,         //攻击野怪行军速度提升
        ADD_SOLIDER_CARRY = 30005,      //负重提升
    }
}
