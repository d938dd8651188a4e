// Stand-in for NGUI: UIPanel and UIRoot; a panel keeps its depth, alpha and clip region (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    [SerializeField] int mDepth = 0;
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public OnClippingMoved onClipMove;
    public bool cullWhileDragging = true;
    public readonly List<MonoBehaviour> RenderQueueList = new List<MonoBehaviour>();

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    // Centre (x, y) and size (z, w) of the clipped area, before the offset.
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    internal Vector4 finalClipRegion
    {
        get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
    }

    public float width { get { return mClipRange.z; } }

    public Vector2 GetViewSize() { return new Vector2(mClipRange.z, mClipRange.w); }

    // Corners of the clipped area in world space: bottom left, top left, top right, bottom right.
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            float x0 = r.x - r.z * 0.5f, y0 = r.y - r.w * 0.5f, x1 = x0 + r.z, y1 = y0 + r.w;
            Transform t = transform;
            return new[]
            {
                t.TransformPoint(new Vector3(x0, y0)), t.TransformPoint(new Vector3(x0, y1)),
                t.TransformPoint(new Vector3(x1, y1)), t.TransformPoint(new Vector3(x1, y0))
            };
        }
    }

    // How far content with these local bounds must move to sit inside the clipped area.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 r = finalClipRegion;
        Vector2 areaMin = new Vector2(r.x - r.z * 0.5f, r.y - r.w * 0.5f);
        Vector2 areaMax = new Vector2(r.x + r.z * 0.5f, r.y + r.w * 0.5f);
        return new Vector3(NGUIMath.ConstrainAxis(min.x, max.x, areaMin.x, areaMax.x),
            NGUIMath.ConstrainAxis(min.y, max.y, areaMin.y, areaMax.y, true), 0f);
    }

    // Nothing to rebuild: there are no draw calls.
    public void Update() { }
}

public class UIRoot : MonoBehaviour
{
}
