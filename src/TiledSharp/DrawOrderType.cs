/*
 * UnknownOrder is -1, so TopDown takes 0 and IndexOrder takes 1.
 */
namespace TiledSharp
{
    public enum DrawOrderType {
		UnknownOrder = -1,
		TopDown,
		IndexOrder
	}
}
