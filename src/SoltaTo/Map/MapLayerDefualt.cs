/*
 * Groups three negative integer constants named Army, ArmyLine and Selection.
 */
namespace SoltaTo.Map
{
    public class MapLayerDefualt
    {
        public const int Army = -13;
        public const int ArmyLine = -12;
        public const int Selection = -15;
    }
}
