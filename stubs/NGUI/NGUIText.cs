// Stand-in for NGUI: NGUIText, the shared text settings with measuring and wrapping (half an em for Latin glyphs, a full em for CJK).
using System.Text;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    public static int fontSize = 16;
    public static int finalSize = 0;
    public static Font dynamicFont;
    public static int regionWidth = 1000000;
    public static int regionHeight = 1000000;
    public static int maxLines = 0;
    public static bool encoding = false;
    public static bool useSymbols = false;

    public static void Update(bool request)
    {
        if (finalSize <= 0) finalSize = fontSize;
    }

    static float GlyphWidth(char c)
    {
        if (c == '\n') return 0f;
        return c < 0x2E80 ? finalSize * 0.5f : finalSize;
    }

    // Length of an encoding tag ([ffffff], [-], [b]...) at i, or 0.
    static int TagLength(string text, int i)
    {
        if (!encoding || text[i] != '[') return 0;
        int end = text.IndexOf(']', i);
        if (end < 0 || end - i > 9) return 0;
        return end - i + 1;
    }

    public static Vector2 CalculatePrintedSize(string text)
    {
        Update(false);
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        float maxX = 0f, x = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; ++i)
        {
            int tag = TagLength(text, i);
            if (tag > 0) { i += tag - 1; continue; }
            if (text[i] == '\n') { maxX = Mathf.Max(maxX, x); x = 0f; ++lines; continue; }
            x += GlyphWidth(text[i]);
        }
        return new Vector2(Mathf.Max(maxX, x), lines * finalSize);
    }

    // Breaks the text into lines no wider than regionWidth, at a space where the line has one; false when
    // the text needs more lines than maxLines and regionHeight allow (the rest is cut off).
    public static bool WrapText(string text, out string finalText, bool keepCharCount, bool wrapLineColors, bool useEllipsis)
    {
        Update(false);
        finalText = "";
        if (string.IsNullOrEmpty(text)) return true;
        int allowed = Mathf.Max(1, regionHeight / Mathf.Max(finalSize, 1));
        if (maxLines > 0) allowed = Mathf.Min(allowed, maxLines);
        var sb = new StringBuilder();
        var line = new StringBuilder();
        float x = 0f;
        int lineCount = 1;
        int lastSpace = -1;
        float widthAtSpace = 0f;
        bool fits = true;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            int tag = TagLength(text, i);
            if (tag > 0) { line.Append(text, i, tag); i += tag - 1; continue; }
            if (c == '\n')
            {
                if (++lineCount > allowed) { fits = false; break; }
                sb.Append(line).Append('\n');
                line.Length = 0; x = 0f; lastSpace = -1;
                continue;
            }
            float w = GlyphWidth(c);
            if (x + w > regionWidth && line.Length > 0)
            {
                if (++lineCount > allowed) { fits = false; break; }
                if (lastSpace >= 0 && c != ' ')
                {
                    sb.Append(line.ToString(0, lastSpace)).Append('\n');
                    string rest = line.ToString(lastSpace + 1, line.Length - lastSpace - 1);
                    line.Length = 0; line.Append(rest);
                    x -= widthAtSpace + GlyphWidth(' ');
                }
                else
                {
                    sb.Append(line).Append('\n');
                    line.Length = 0; x = 0f;
                }
                lastSpace = -1;
                if (c == ' ') continue;
            }
            if (c == ' ') { lastSpace = line.Length; widthAtSpace = x; }
            line.Append(c);
            x += w;
        }
        sb.Append(line);
        finalText = sb.ToString();
        return fits;
    }

    // Six hex digits at offset to an opaque colour.
    public static Color ParseColor24(string text, int offset)
    {
        int r = (HexValue(text[offset]) << 4) | HexValue(text[offset + 1]);
        int g = (HexValue(text[offset + 2]) << 4) | HexValue(text[offset + 3]);
        int b = (HexValue(text[offset + 4]) << 4) | HexValue(text[offset + 5]);
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }

    static int HexValue(char c)
    {
        if (c >= '0' && c <= '9') return c - '0';
        if (c >= 'a' && c <= 'f') return c - 'a' + 10;
        if (c >= 'A' && c <= 'F') return c - 'A' + 10;
        return 0;
    }
}
