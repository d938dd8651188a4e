namespace SoltaTo.Entity
{
    /// <summary>
    /// 联盟建筑子类型, the Child of its World table row; the super mines run from Mine to gold_mine
    /// </summary>
    public enum UnionBuildEnum
    {
        Fortress = 1,   //要塞(大本营), four tiles with a manor
        Occupy = 2,     //占领点, one tile
        MagicMine = 3,  //魔法矿
        Mine = 4,       //超级矿
        gold_mine = 8,  //金矿
    }
}
