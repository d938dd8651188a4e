/*
 * None is -1, so the default value 0 reads as Own.
 */
namespace SoltaTo.Map
{
    public enum MarchTargetOwnerType
    {
        None = -1,
        Own = 0,
        Ally = 1,
        UnAlly = 2,
        Neutral = 3,
        Union = 4,
        UnUnion = 5,
    }
}
