// Stand-in for the Unity engine: immediate-mode GUI pieces that the code sets (GUIStyle, TextEditor and the copy buffer), Input, Gizmos.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class TextEditor
    {
        public string text { get; set; } = "";
        public void OnFocus() { }
        public void Copy() { GUIUtility.systemCopyBuffer = text; }
    }

    // Nothing is pressed or pointed at.
    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}

namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
