// Stand-in for NGUI: NGUIMath, colour and bounds helpers over widgets.
using UnityEngine;

public static class NGUIMath
{
    // 0xRRGGBBAA to a colour.
    public static Color HexToColor(uint val)
    {
        float r = ((val >> 24) & 0xFF) / 255f;
        float g = ((val >> 16) & 0xFF) / 255f;
        float b = ((val >> 8) & 0xFF) / 255f;
        float a = (val & 0xFF) / 255f;
        return new Color(r, g, b, a);
    }

    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        float x = (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.BottomLeft) ? 0f
            : (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) ? 1f : 0.5f;
        float y = (pv == UIWidget.Pivot.BottomLeft || pv == UIWidget.Pivot.Bottom || pv == UIWidget.Pivot.BottomRight) ? 0f
            : (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) ? 1f : 0.5f;
        return new Vector2(x, y);
    }

    // Offset that brings [min, max] inside [areaMin, areaMax]; content larger than the area is kept
    // covering it, from the top when topFirst.
    internal static float ConstrainAxis(float min, float max, float areaMin, float areaMax, bool topFirst = false)
    {
        if (max - min > areaMax - areaMin)
        {
            if (topFirst ? max < areaMax : min > areaMin) return topFirst ? areaMax - max : areaMin - min;
            if (topFirst ? min > areaMin : max < areaMax) return topFirst ? areaMin - min : areaMax - max;
            return 0f;
        }
        if (topFirst ? max > areaMax : min < areaMin) return topFirst ? areaMax - max : areaMin - min;
        if (topFirst ? min < areaMin : max > areaMax) return topFirst ? areaMin - min : areaMax - max;
        return 0f;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false, null); }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, string exceptName) { return CalculateRelativeWidgetBounds(trans, trans, false, exceptName); }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive, string exceptName = null)
    {
        return CalculateRelativeWidgetBounds(trans, trans, considerInactive, exceptName);
    }

    // Bounds of the widgets under content, in relativeTo's local space; objects named exceptName are
    // skipped with what is under them.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive, string exceptName)
    {
        if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
        bool found = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        Collect(relativeTo, content, considerInactive, exceptName, true, ref found, ref min, ref max);
        if (!found) return new Bounds(Vector3.zero, Vector3.zero);
        var b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }

    static void Collect(Transform relativeTo, Transform t, bool considerInactive, string exceptName, bool isRoot,
        ref bool found, ref Vector3 min, ref Vector3 max)
    {
        if (!considerInactive && !t.gameObject.activeSelf) return;
        if (!isRoot && !string.IsNullOrEmpty(exceptName) && t.name == exceptName) return;
        UIWidget w = t.GetComponent<UIWidget>();
        if (w != null && (considerInactive || w.enabled))
        {
            foreach (Vector3 corner in w.localCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(t.TransformPoint(corner));
                if (!found) { min = p; max = p; found = true; }
                else { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
            }
        }
        for (int i = 0; i < t.childCount; ++i)
            Collect(relativeTo, t.GetChild(i), considerInactive, exceptName, false, ref found, ref min, ref max);
    }
}
