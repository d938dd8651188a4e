/*
 * Two enums whose members take implicit values starting at zero.
 */
namespace ClipperLib
{
    public enum JoinType { jtSquare, jtRound, jtMiter };
    public enum EndType { etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound };
}
