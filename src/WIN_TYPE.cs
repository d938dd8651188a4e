using UnityEngine;

public enum WIN_TYPE
{
    /// <summary>
    /// With no explicit values, INVENTORY is 0 and is also the default.
    /// </summary>
    INVENTORY,  //背包界面
    EQUIPPING,  //装备界面
}
