/*
 * Static helpers for game and NGUI code: flat-plane distance and movement math, reparenting of
 * transforms, recursive child lookup, rectangle clamping, component access and box-collider
 * sizing. Most vector helpers take an ignoreY flag, true by default, that zeroes y on local copies
 * so measurements happen on the horizontal plane. Each reparenting helper that moves a child then
 * calls NGUITools.MarkParentAsChanged, so the NGUI widgets under it pick up their new parent.
 */
using UnityEngine;
using System;

public static class ComUtil {
    #region 一般计算
    /// <summary>
    /// 当前位置与目标位置的距离小于 一定范围 则【进入结束】
    /// </summary>
    /// <returns><c>true</c>, if closed was ised, <c>false</c> otherwise.</returns>
    /// <param name="start">Start.</param>
    /// <param name="end">End.</param>
    /// <param name="ignoreY">If set to <c>true</c> ignore y.</param>
    /// <param name="closedDistance">Closed distance. 进入误差范围内+-0.1</param>
    public static bool IsClosed(Vector3 start, Vector3 end, float closedDistance = 0.1f, bool ignoreY = true) {
        Vector3 startPOS = start, endPOS = end;
        // The copies are flattened, so a point 5 units directly above the target still counts as
        // closed when ignoreY is true.
        if (ignoreY) {
            startPOS.y = 0;
            endPOS.y = 0;
        }
        float distanceBetweenBeginAndEnd = Vector3.Distance(startPOS, endPOS);
        // The test is inclusive: a distance exactly equal to closedDistance returns true.
        return distanceBetweenBeginAndEnd <= closedDistance;
    }

    public static float GetDistance(Vector3 pos1, Vector3 pos2, bool ignoreY = true)
    {
        // The Vector3 parameters are copies, so zeroing y here does not change the caller's
        // values.
        if (ignoreY)
        {
            pos1.y = 0;
            pos2.y = 0;
        }
        return Vector3.Distance(pos1,pos2);
    }

    /// <summary>
    /// 通过 原来位置originalPos、移动方向moveDir &移动速度moveSpeed  计算新位置
    /// </summary>
    /// <returns>The position.</returns>
    /// <param name="originalPos">Original position.</param>
    /// <param name="moveDir">Move dir.</param>
    public static Vector3 GetDeltaPos(Vector3 originalPos, Vector3 moveDir, float moveSpeed, float deltaTime, bool ignoreY = true) {
        // moveDir is not renormalized after y is cleared, so a tilted direction moves less on the
        // plane; a unit direction (1,0,0) at speed 2 over 0.5 s moves the position by 1 on x.
        if (ignoreY) {
            moveDir.y = 0;
        }
        Vector3 res = originalPos + moveDir * moveSpeed * deltaTime;// 最终值 = 位置增量 + 原来位置originalPos
        return res;
    }
    #endregion
    #region UI视图类
    public static void Attach(this Transform parent, Transform child) {
        // This extension form always keeps the child's local position and rotation.
        Attach(parent, child, true);
    }
    public static void Attach(Transform parent, Transform child, bool keepLocal) {
        // A null parent leaves the child where it is and skips the NGUI notification.
        if (parent == null) {
            return;
        }
        // Assigning Transform.parent keeps the world pose by default, so local position and
        // rotation are captured first and written back to keep the same offsets under the new
        // parent; scale is set to one.
        if (keepLocal) {
            Vector3 localPos = child.localPosition;
            Quaternion localRot = child.localRotation;
            Vector3 localScl = child.localScale;
            child.parent = parent;
            child.localPosition = localPos;
            child.localRotation = localRot;
            child.localScale = Vector3.one;
        }
        else {
            child.parent = parent;
        }
        NGUITools.MarkParentAsChanged(child.gameObject);
    }

    public static void SetParent(GameObject go, GameObject parent, bool resetTransform) {
        if (go != null && parent != null) {
            Transform t = go.transform;
            // True snaps the object to the parent's origin with unit scale and no rotation; false
            // preserves all three local values across the reparent.
            if (resetTransform) {
                t.parent = parent.transform;
                t.localPosition = Vector3.zero;
                t.localScale = Vector3.one;
                t.localRotation = Quaternion.identity;
            }
            else {
                Vector3 pos = t.localPosition;
                Quaternion q = t.localRotation;
                Vector3 s = t.localScale;
                t.parent = parent.transform;
                t.localPosition = pos;
                t.localRotation = q;
                t.localScale = s;
            }
            NGUITools.MarkParentAsChanged(go.gameObject);
        }
    }
    #endregion

    #region Vector,Rect,绑点,获得组建
    /// <summary>
    /// 返回 与 ignoreY对应的 方向矢量
    /// </summary>
    /// <returns>The direction.</returns>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <param name="ignoreY">If set to <c>true</c> ignore y.</param>
    public static Vector3 GetDirection(Vector3 from, Vector3 to, bool ignoreY = true) {
        if (ignoreY) {
            from.y = 0; to.y = 0;
        }
        // Identical points give the zero vector, because Unity normalizes a near-zero vector to
        // zero.
        return (to - from).normalized;
    }

    public static void AttachIdentity(this Transform parent, Transform child) {
        if (parent == null || child == null) {
            return;
        }
        child.parent = parent;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
        NGUITools.MarkParentAsChanged(child.gameObject);
    }


    public static string GetFileName(string path) {
        // Null or empty paths give null; otherwise the text after the last '/' is returned, and a
        // path ending in '/' yields an empty string. UIMgr uses this result as a window's
        // dictionary key and object name.
        if (path == string.Empty || path == null) {
            return null;
        }
        var arrs = path.Split('/');
        return arrs[arrs.Length - 1];
    }
    #endregion

    #region 获得组建
    public static T GetSafeComponent<T>(this GameObject obj) where T : Component {
        T t = obj.GetComponent<T>();
        // Uses Unity's bool conversion, so a destroyed component also counts as missing and a new
        // one is added.
        if (!t) {
            t = obj.AddComponent<T>();
        }
        return t;
    }
    #endregion 

    #region 绑点
    public static Transform GetChild(Transform transform, string boneName) {
        // Find checks direct children (or a slash-separated path) first; only on a miss does the
        // search recurse depth-first through each child, returning the first match in child order,
        // or null when no descendant has that name.
        Transform child = transform.Find(boneName);

        if (child == null) {
            foreach (Transform t in transform) {
                child = GetChild(t, boneName);
                if (child != null) {
                    return child;
                }
            }
        }
        return child;
    }
    #endregion

    #region 碰撞检测 - vec
    public static Vector3 ClampWithRect(Vector3 vec, Rect rect) {
        // Only x and y are clamped to the rect; z passes through unchanged.
        vec.x = Mathf.Clamp(vec.x, rect.xMin, rect.xMax);
        vec.y = Mathf.Clamp(vec.y, rect.yMin, rect.yMax);
        return vec;
    }
    public static bool IsInRect(Vector3 vec, Rect rect) {
        // Edges count as inside, and z is ignored.
        return vec.x >= rect.xMin &&
            vec.x <= rect.xMax &&
            vec.y >= rect.yMin &&
            vec.y <= rect.yMax;
    }
    #endregion

    #region GONGNGNENGNEG
    public static void DoAcitonInChildren<T>(this GameObject obj, Action<T, int> doAction) where T : Component {
        // GetComponentsInChildren includes the object itself and, with no argument, only active
        // children; the action receives each component with its index in that array.
        T[] ts = obj.transform.GetComponentsInChildren<T>();
        if (ts != null && ts.Length > 0) {
            for (int i = 0; i < ts.Length; i++) {
                doAction(ts[i], i);
            }
        }
    }
    #endregion
    
    public static void AlignBoxCollider(UITransform Trans,string ExceptName="")
    {
        if (Trans == null)
        {
            Debuger.LogError("ComUtil AlignBoxCollider() Trans Is Null");
            return;
        }
        // These are the bounds of the widgets under the transform, measured relative to it.
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(Trans.transform , ExceptName);
        BoxCollider collider = Trans.boxcollider;
        if (collider)
        {
            collider.size = bounds.size;
            // The center ignores bounds.center and is set to (+extents.x, −extents.y), so the
            // collider spans from the transform's origin to (size.x, −size.y), to the right and
            // downward; a 200×100 bounds gives a center of (100, −50, 1).
            collider.center = new Vector3(bounds.extents.x, -bounds.extents.y, 1.0f);
        }
        else
        {
            Debuger.LogError("ComUtil AlignBoxCollider() No Find BoxCollider");
        }
    }
}
