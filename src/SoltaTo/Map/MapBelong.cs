using UnityEngine;
namespace SoltaTo.Map
{
    public enum MapBelong
    {
        /// <summary>
        /// Neutrality is 0 and is the default.
        /// </summary>
        Neutrality = 0,//中立
        Self = 1,//自己的
        Ally = 2,//盟友的
        Enemy = 3,//敌人的
        Allied = 4,//联盟的
        NonAllied = 5,//非联盟的
    }
}
