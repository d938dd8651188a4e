/*
 * Pool categories numbered 0 to 4, with Other last.
 */
namespace SoltaTo.ObjectPool
{
    public enum PoolType
    {
        UI = 0,
        Effect = 1,
        Entity = 2,
        MapArrowMissile = 3,
        Other = 4,
    }
}
