// Stand-in for NGUI: NGUITools, the hierarchy helpers the code calls.
using UnityEngine;

public static class NGUITools
{
    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    // A copy of prefab under parent, at the parent's origin and on its layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        // Made under the parent, so the copy's Awake already finds its panel above it.
        GameObject go = parent == null ? Object.Instantiate(prefab) : Object.Instantiate(prefab, parent.transform);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    // Widgets look their panel up again after a move; nothing is cached here, so there is nothing to tell.
    public static void MarkParentAsChanged(GameObject go) { }

    // Fits the object's BoxCollider to its widgets.
    public static void UpdateWidgetCollider(GameObject go)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, false);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
    }
}
