using UnityEngine;
namespace SoltaTo.Map
{
    public enum MarchWindowType
    {
        /// <summary>
        /// Values are explicit, and DesmantleUnionBuilding ends the list at 10.
        /// </summary>
        None = 0,
        AttackMonster = 1,//攻击怪物
        AttackResField = 2,//攻击、采集资源
        CollectResource = 3, //采集资源
        MassAttack = 4,//发起集结
        JoinMassAttack = 5,//加入集结
        PVEStageAttack = 6,//PVE的关卡的攻击
        BuildUnionBuilding =7,	//建造联盟建筑
        GarrisonSoliders = 8, //驻军
        Reinforce = 9,//联盟建筑援助

        DesmantleUnionBuilding = 10,//拆除联盟建筑
    }
}
