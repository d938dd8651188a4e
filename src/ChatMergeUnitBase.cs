/*
 * Base for pooled layout pieces: SetMerge links a piece to the layout tools whose cursor it
 * advances, and ReleaseSelf returns it to the UI pool.
 */
using UnityEngine;

public abstract class ChatMergeUnitBase : MonoBehaviour {
    public static string PrefabPath;
    protected ChatMergeTools merge { get; set; }
    protected int unitWidth { get; set; }
    protected int unitHeight { get; set; }
    protected virtual void SetMerge (ChatMergeTools _merge) {
        merge = _merge;
    }
    public void ReleaseSelf () {
        ResourceMgr.Instance.ReleaseObj(this.gameObject,ResourceMgr.PoolType.ui);
    }
}
