/*
 * Places the children of this object evenly on a circle of the given radius. Index 0 starts at the
 * arrangement direction, and the rest step clockwise or anticlockwise with an extra angleOffset.
 * GetChildList decides which children take part and in what order, and ResetPosition turns that
 * order into positions and optional rotations. Start lays out once and disables the component;
 * enabling it again makes Update lay out once more and disable it again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Circles the child objects along a circle.
/// </summary>
public class UICircle : MonoBehaviour
{
    public enum Arrangement
    {
        left = 0,
        up,
        right,
        down,
    }
    public enum Sorting
    {
        None,
        Alphabetic,
        Custom,
    }

    public delegate void OnReposition();
    public Sorting sorting = Sorting.None;
    public bool clockwise = true;
    public Arrangement arrangement = Arrangement.up;
    /// <summary>
    /// Distance of every child from this object's origin, in local units.
    /// </summary>
    public float radius = 50;
    /// <summary>
    /// 偏移角度
    /// 
    /// 		  up
    /// 		  |
    /// clockwise ---------- anticlockwise
    /// 		  |
    /// 		 down
    /// 
    /// </summary>
    public float angleOffset = 0;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;
    /// <summary>
    /// When set, inactive children are skipped and take no slot on the circle.
    /// </summary>
    public bool hideInactive = false;
    /// <summary>
    /// When set, each child is turned so its local up axis points away from the centre; otherwise
    /// its rotation is reset to identity.
    /// </summary>
    public bool keepRotation = false;
    protected bool mInitDone = false;


    /// <summary>
    /// Get the sorted list of children.
    /// </summary>

    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();

        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (hideInactive && (t == null || !NGUITools.GetActive(t.gameObject))) continue;
            list.Add(t);
        }

        // Alphabetic orders by string.Compare of names. Custom uses onCustomSort if it is set, and
        // otherwise the virtual Sort, which does nothing in this class.
        if (sorting != Sorting.None)
        {
            if (sorting == Sorting.Alphabetic)
            {
                list.Sort(SortByName);
            }
            else if (onCustomSort != null)
            {
                list.Sort(onCustomSort);
            }
            else
            {
                Sort(list);
            }
        }
        return list;
    }

    /// <summary>
    /// Get the child at the specified index.
    /// </summary>
    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        // Returns null for an index at or past the end of the filtered, sorted list.
        return index < list.Count ? list[index] : null;
    }
    /// <summary>
    /// Get the index of the specified child.
    /// </summary>
    public int GetIndex(Transform trans)
    {
        return GetChildList().IndexOf(trans);
    }

    /// <summary>
    /// Adds a new child to the list and realigns the circle.
    /// </summary>

    public void AddChild(Transform trans)
    {
        AddChild(trans, true);
    }

    /// <summary>
    /// Adds a new child to the list and realigns the circle.
    /// </summary>

    public void AddChild(Transform trans, bool sort)
    {
        if (trans != null)
        {
            trans.parent = transform;
            ResetPosition(GetChildList());
        }
    }

    /// <summary>
    /// Removes the specified child from the list and realigns the circle.
    /// </summary>

    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();

        // Only the list changes: the transform stays a child, so it is laid out with the others
        // again on the next Reposition, while this call spaces the remaining ones as if it were
        // gone.
        if (list.Remove(t))
        {
            ResetPosition(list);
            return true;
        }
        return false;
    }

    protected virtual void Start()
    {
        if (!mInitDone) Init();

        Reposition();
        // Disabling after one layout stops Update; re-enabling triggers one more layout through
        // Update.
        enabled = false;
    }

    protected virtual void Update() 
    {
        Reposition();
        enabled = false;
    }

    protected virtual void Init() { mInitDone = true; }

    /// <summary>
    /// 对子对象重新排列
    /// </summary>

    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        // Init runs at most once, only in play mode and only while this object is active.
        if (Application.isPlaying && !mInitDone && NGUITools.GetActive(gameObject)) Init();

        List<Transform> list = GetChildList();
        ResetPosition(list);

        if (onReposition != null) onReposition();
    }
    private void OnValidate()
    {
        // In the editor, inspector changes lay out the children again immediately.
        if (!Application.isPlaying && NGUITools.GetActive(this))
        {
            Reposition();
        }
    }

    /// <summary>
    /// 排序方法（Alphabetic有默认的排序方法）
    /// </summary>

    public static int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }

    /// <summary>
    /// 自定义排序方法
    /// </summary>

    protected virtual void Sort(List<Transform> list)
    {
    }

    /// <summary>
    /// 调整子对象的排列方法
    /// </summary>

    protected virtual void ResetPosition(List<Transform> list)
    {
        Vector3 startDir = Vector3.zero;
        float angleRotation = 0;
        // startDir is where index 0 sits. angleRotation is the extra turn that makes the child's
        // up axis point along startDir when keepRotation is set.
        if (arrangement == Arrangement.left)
        {
            startDir = Vector3.left;
            angleRotation = 90;
        }
        else if (arrangement == Arrangement.up)
        {
            startDir = Vector3.up;
            angleRotation = 0;
        }
        else if (arrangement == Arrangement.right)
        {
            startDir = Vector3.right;
            angleRotation = -90;
        }
        else if (arrangement == Arrangement.down)
        {
            startDir = Vector3.down;
            angleRotation = 180;
        }



        // Re-position the objects
        int cnt = list.Count;
        Vector3 p = transform.position;

        for (int i = 0; i < cnt; ++i)
        {
            // Angles are in degrees, and i * 360 / cnt is integer division, so with 7 children
            // index 1 sits at 51 degrees. Negative angles turn clockwise: with arrangement up, 4
            // children and no offset, clockwise gives up, right, down, left, and anticlockwise
            // gives up, left, down, right.
            float offsetIndexAngle = clockwise ?  - i * 360 / cnt - angleOffset : i * 360 / cnt + angleOffset;
            list[i].localPosition = Quaternion.Euler(0f, 0f, offsetIndexAngle) * startDir * radius;
            if (!keepRotation)
                list[i].localRotation = Quaternion.identity;
            else
                list[i].localRotation = Quaternion.Euler(0f, 0f, offsetIndexAngle + angleRotation);
        }
    }
}
