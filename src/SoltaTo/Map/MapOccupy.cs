namespace SoltaTo.Map
{
    /// <summary>
    /// UnOccupy is 0 and is the default.
    /// </summary>
    public enum MapOccupy
    {
        UnOccupy = 0,//未占有
        SelfOccupy = 1,//自己占有
        AllyOccupy = 2,//盟友占有
        AllyOccupyAndSelfStationed = 3,//盟友占有，自己驻扎
        EnemyOccupy = 4, //敌人占有
    }
}
