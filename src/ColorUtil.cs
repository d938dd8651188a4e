/*
 * Converts between Unity colors and hexadecimal text or packed integers. The string parsers strip
 * "0x" and "#", read two hex digits per channel from the start of what remains, and build a
 * Color32 that is returned as a Color, so channel bytes become 0–1 floats. Alpha comes from the
 * string, a byte, a 0–1 float or a 0–100 percent, and the percent overload scales its value and
 * delegates to the float overload. ColorToHex writes six digits without alpha, while ToHex writes
 * eight with alpha, so only ToHex output carries transparency back through HexToColor.
 */
using UnityEngine;
using System.Globalization;

public static class ColorUtil
{

    public static string ColorToHex(Color32 color)
    {
        // Uppercase, two digits per channel, so (228, 206, 50) gives "E4CE32"; alpha is dropped,
        // so parsing the result back yields alpha 255.
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }
    /// <summary>
    /// 将16进制颜色转换成Color
    /// </summary>
    /// <param name="hex">支持#e4ce32ff、0xe4ce32ff、e4ce32(alpha为255)</param>
    /// <returns></returns>
    public static Color HexToColor(string hex)
    {
        // Replace removes every occurrence, not only a leading prefix, so both "#e4ce32ff" and
        // "0xe4ce32ff" reduce to "e4ce32ff".
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;//255为完全不透明。0为完全透明。  
        // Strings shorter than six characters make Substring throw, and non-hex characters make
        // byte.Parse throw; this overload has no logged error return.
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        // Only an exact length of 8 reads alpha; length 6 keeps 255, and any other length of at
        // least six ignores everything after the sixth character.
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);//255为完全不透明。0为完全透明。
        }
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// 根据16进制颜色和Alpha值计算RGB颜色
    /// </summary>
    ///<param name="hex">支持e4ce32、#e4ce32、0xe4ce32</param>
    ///<param name="alpha">透明度</param>
    /// <returns></returns>
    public static Color HexToColor3WithAlpha(string hex, byte alpha)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        // Unlike HexToColor, a wrong length is logged and answered with fully transparent black
        // instead of throwing, so eight-digit strings with alpha are rejected here.
        if (hex.Length != 6)
        {
            Debug.LogError("颜色参数的格式错误");
            return new Color(0, 0, 0, 0);
        }
        if (alpha < 0 || alpha > 255)
        {
            Debug.LogError("颜色参数的格式错误");
            return new Color(0, 0, 0, 0);
        }
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        return new Color32(r, g, b, alpha);
    }

    /// <summary>
    /// 根据16进制颜色和Alpha值计算RGB颜色
    /// </summary>
    ///<param name="hex">支持e4ce32、#e4ce32、0xe4ce32</param>
    ///<param name="alpha">透明度 0-1</param>
    /// <returns></returns>
    public static Color HexToColor3WithAlpha(string hex, float alpha)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        if (hex.Length != 6)
        {
            Debug.LogError("颜色参数的格式错误");
            return new Color(0, 0, 0, 0);
        }
        // An out-of-range alpha is logged and returns transparent black rather than being clamped.
        if (alpha < 0 || alpha > 1)
        {
            Debug.LogError("颜色参数的格式错误");
            return new Color(0, 0, 0, 0);
        }
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        // The cast truncates: alpha 0.5 gives 127.5, stored as 127, and alpha 1 gives 255.
        byte aa = (byte)(255f * alpha);
        return new Color32(r, g, b, aa);
    }

    /// <summary>
    /// 根据16进制颜色和Alpha值计算RGB颜色
    /// </summary>
    ///<param name="hex">支持e4ce32、#e4ce32、0xe4ce32</param>
    ///<param name="alphaPercent">0-100,透明%</param>
    /// <returns></returns>
    public static Color HexToColor3WithAlphaPercent(string hex, int alphaPercent)
    {
        if (alphaPercent < 0 || alphaPercent > 100)
        {
            Debug.LogError("颜色参数的格式错误");
            return new Color(0, 0, 0, 0);
        }
        // The percent is mapped to 0–1 before the hex string is checked, so 50 becomes 0.5 and
        // then byte 127 in the float overload.
        return HexToColor3WithAlpha(hex, alphaPercent / 100f);
    }

    public static Color ToColor(int HexVal)
    {
        // Reads the int as 0xRRGGBB: 0xE4CE32 shifted right 16 gives 0xE4, shifted right 8 and
        // masked gives 0xCE, and the low byte gives 0x32. Bits above the 24th are discarded, and
        // alpha is fixed at 255.
        byte R = (byte)((HexVal >> 16) & 0xFF);
        byte G = (byte)((HexVal >> 8) & 0xFF);
        byte B = (byte)(HexVal & 0xFF);
        return new Color32(R, G, B, 255);
    }
    public static Color ToColorWithAlpha(int HexVal, byte alpha)
    {
        byte R = (byte)((HexVal >> 16) & 0xFF);
        byte G = (byte)((HexVal >> 8) & 0xFF);
        byte B = (byte)(HexVal & 0xFF);
        return new Color32(R, G, B, alpha);
    }

    public static Color ToColorWithAlphaPercent(int HexVal, int alphaPercent)
    {
        byte R = (byte)((HexVal >> 16) & 0xFF);
        byte G = (byte)((HexVal >> 8) & 0xFF);
        byte B = (byte)(HexVal & 0xFF);
        // For alphaPercent 50 the alpha is 0.5 × 255 = 127.5, truncated to 127.
        return new Color32(R, G, B, (byte)((alphaPercent / 100f) * 255));
    }

    public static string ToHex(this Color color)
    {
        // The implicit Color-to-Color32 conversion turns each 0–1 float into a 0–255 byte before
        // formatting.
        Color32 color32 = color;
        // Eight uppercase digits in RRGGBBAA order, the layout HexToColor reads back with alpha.
        string hex = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", color32.r, color32.g, color32.b, color32.a);
        return hex;
    }
}
