// Stand-in for the Unity engine: Font, the asset NGUI labels hand to their text measuring (no glyphs).
namespace UnityEngine
{
    public class Font : Object
    {
    }
}
