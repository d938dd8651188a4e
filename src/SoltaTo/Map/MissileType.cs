/*
 * Missile kinds: None at zero, then Arrow at 1 and Rock at 2.
 */
namespace SoltaTo.Map
{
    public enum MissileType
    {
        None = 0,
        Arrow = 1,
        Rock = 2,
    }
}
