// Stand-in for NGUI: UIRect, the anchored base of widgets and panels (anchors are kept, not laid out).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            Set(relative, absolute);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public abstract float alpha { get; set; }

    /// <summary>
    /// Only the four targets are stored; NGUI also resets and updates the anchors here.
    /// </summary>
    public void SetAnchor(Transform t)
    {
        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;
    }

    public void SetAnchor(GameObject go) { SetAnchor(go == null ? null : go.transform); }

    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        SetAnchor(go);
        leftAnchor.Set(0f, left);
        rightAnchor.Set(1f, right);
        bottomAnchor.Set(0f, bottom);
        topAnchor.Set(1f, top);
    }

    public void SetAnchor(GameObject go, float left, int leftOffset, float bottom, int bottomOffset,
        float right, int rightOffset, float top, int topOffset)
    {
        SetAnchor(go);
        leftAnchor.Set(left, leftOffset);
        rightAnchor.Set(right, rightOffset);
        bottomAnchor.Set(bottom, bottomOffset);
        topAnchor.Set(top, topOffset);
    }

    // There is no screen to lay out against: anchors keep their values.
    public void UpdateAnchors() { }

    /// <summary>
    /// NGUI resets the cached anchors first; here this only calls the empty UpdateAnchors.
    /// </summary>
    public void ResetAndUpdateAnchors() { UpdateAnchors(); }
}
