/*
 * Four monster states numbered 0 to 3; zero, the default, is IdleState.
 */
namespace SoltaTo.Map
{
    public enum MonsterState
    {
        /// <summary>空闲</summary>
        IdleState = 0,
        /// <summary>迁移</summary>
        FreeState = 1,
        /// <summary>攻击</summary>
        AttackState = 2,
        /// <summary>死亡</summary>
        DeadState = 3,
    }
}
