// Stand-in for the Unity engine: immediate-mode GUI pieces that the code sets (GUIStyle, TextEditor with its selection and the copy buffer), Input, Gizmos.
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
        string content = "";
        int cursorIndex, selectIndex;
        // As Unity's: setting the text keeps the selection's ends, cut to the new length.
        public string text
        {
            get { return content; }
            set { content = value ?? ""; cursorIndex = System.Math.Min(cursorIndex, content.Length); selectIndex = System.Math.Min(selectIndex, content.Length); }
        }
        // A single-line editor (Unity's default) selects all of its text on focus.
        public void OnFocus() { SelectAll(); }
        public void SelectAll() { cursorIndex = 0; selectIndex = content.Length; }
        // Copies only what is selected; with nothing selected the buffer is left as it was.
        public void Copy()
        {
            if (selectIndex == cursorIndex) return;
            int from = System.Math.Min(cursorIndex, selectIndex);
            GUIUtility.systemCopyBuffer = content.Substring(from, System.Math.Abs(selectIndex - cursorIndex));
        }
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
