/*
 * Tiled map layout enums and an interface that exposes a read-only Name; the default value 0 of
 * OrientationType is Unknown.
 */
namespace TiledSharp
{
	public enum StaggerAxisType {
		X,
		Y
	}

	public enum StaggerIndexType {
		Odd,
		Even
	}

	public enum OrientationType {
		Unknown,
		Orthogonal,
		Isometric,
		Staggered,
		Hexagonal
	}

	public enum RenderOrderType {
		RightDown,
		RightUp,
		LeftDown,
		LeftUp
	}
}

namespace TiledSharp
{
	public interface ITmxElement
	{
        string Name { get; }
	}
}
