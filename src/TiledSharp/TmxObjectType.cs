/*
 * Five object kinds numbered 0 to 4; the default value 0 is Basic.
 */
namespace TiledSharp
{
	public enum TmxObjectType {
		Basic,
		Tile,
		Ellipse,
		Polygon,
		Polyline
	}
}
