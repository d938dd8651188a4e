/*
 * Two manor kinds: own alliance is 0 and enemy alliance is 1.
 */
namespace SoltaTo.Map
{
    public enum ManorType
    {
        SelfAlliance = 0,
        EnemyAlliance = 1,
    }
}
