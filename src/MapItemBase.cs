/*
 * Base for list rows: the first InitBase call builds a UITransContainer over the row's own
 * transform and runs InitEvent, where subclasses wire their handlers.
 */
using UnityEngine;

public abstract class MapItemBase : MonoBehaviour
{
    public UITransContainer Trans;

    public virtual void InitBase()
    {
        // A non-null Trans marks the row as set up, so later calls do nothing.
        if (Trans == null)
        {
            InitTrans();
            InitEvent();
        }
    }

    private void InitTrans()
    {
        Trans = new UITransContainer(this.transform);
    }

    public virtual void InitEvent()
    {
    }
}
