// Stand-in for NGUI: UIWidgetContainer, UIGrid and UITable, which place their active children in cells on Reposition.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public OnReposition onReposition;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        return list;
    }

    // Rows of maxPerLine cells (one line when 0) from the top left, shifted so the pivot sits at the origin.
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int count = list.Count;
        int perLine = maxPerLine > 0 ? maxPerLine : Mathf.Max(count, 1);
        int lines = (count + perLine - 1) / perLine;
        int cols = arrangement == Arrangement.Horizontal ? Mathf.Min(count, perLine) : lines;
        int rows = arrangement == Arrangement.Horizontal ? lines : Mathf.Min(count, perLine);
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float fx = Mathf.Lerp(0f, Mathf.Max(cols - 1, 0) * cellWidth, po.x);
        float fy = Mathf.Lerp(-Mathf.Max(rows - 1, 0) * cellHeight, 0f, po.y);
        for (int i = 0; i < count; ++i)
        {
            int x = arrangement == Arrangement.Horizontal ? i % perLine : i / perLine;
            int y = arrangement == Arrangement.Horizontal ? i / perLine : i % perLine;
            Transform t = list[i];
            float z = t.localPosition.z;
            t.localPosition = new Vector3(x * cellWidth - fx, -y * cellHeight - fy, z);
        }
        if (onReposition != null) onReposition();
    }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Direction { Down, Up }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    // Children with this name are neither laid out nor measured.
    public string ExceptName = string.Empty;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform c = t.GetChild(i);
            if (hideInactive && !c.gameObject.activeSelf) continue;
            if (!string.IsNullOrEmpty(ExceptName) && c.name == ExceptName) continue;
            list.Add(c);
        }
        return list;
    }

    public void RepositionExcept(string exceptName)
    {
        ExceptName = exceptName;
        Reposition();
    }

    // Cells sized by their widgets' bounds, in columns (one row when 0), each row as tall as its tallest cell.
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Mathf.Max(list.Count, 1);
        int rowCount = (list.Count + cols - 1) / cols;
        var bounds = new Bounds[list.Count];
        var colWidth = new float[cols];
        var rowHeight = new float[rowCount];
        for (int i = 0; i < list.Count; ++i)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], !hideInactive, ExceptName);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
        }
        float y = 0f;
        for (int row = 0; row < rowCount; ++row)
        {
            float x = 0f;
            for (int col = 0; col < cols && row * cols + col < list.Count; ++col)
            {
                int i = row * cols + col;
                Bounds b = bounds[i];
                Transform t = list[i];
                float py = direction == Direction.Down ? -y - padding.y - b.max.y : y + padding.y - b.min.y;
                t.localPosition = new Vector3(x + padding.x - b.min.x, py, t.localPosition.z);
                x += colWidth[col] + padding.x * 2f;
            }
            y += rowHeight[row] + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }
}
