// Stand-in for NGUI: UIWidgetContainer, UIGrid (one row of cells) and UITable (one column sized by the widgets), which place their active children on Reposition.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIGrid : UIWidgetContainer
{
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform c = t.GetChild(i);
            if (c.gameObject.activeSelf) list.Add(c);
        }
        return list;
    }

    // One row of cells from the left, shifted so the pivot sits at the origin.
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float fx = Mathf.Lerp(0f, Mathf.Max(list.Count - 1, 0) * cellWidth, po.x);
        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            t.localPosition = new Vector3(i * cellWidth - fx, 0f, t.localPosition.z);
        }
    }
}

public class UITable : UIWidgetContainer
{
    // Children with this name are neither laid out nor measured.
    public string ExceptName = string.Empty;

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform c = t.GetChild(i);
            if (!c.gameObject.activeSelf) continue;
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

    // One row per child, each below the last by the height of its widgets.
    public void Reposition()
    {
        float y = 0f;
        foreach (Transform t in GetChildList())
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, false, ExceptName);
            t.localPosition = new Vector3(-b.min.x, -y - b.max.y, t.localPosition.z);
            y += b.size.y;
        }
    }
}
