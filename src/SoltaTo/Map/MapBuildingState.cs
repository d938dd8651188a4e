/*
 * Its only member, Normal, is zero, so it is the enum's default value.
 */
namespace SoltaTo.Map
{
    public enum MapBuildingState
    {
        Normal = 0,
    }
}
