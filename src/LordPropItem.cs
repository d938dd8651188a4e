/*
 * Row widget with a name label and a value label resolved through Trans, which listens for the
 * "update_lord_prop_item" global event only while it is enabled.
 */
using UnityEngine;

class LordPropItem : UIBase
{
    public LordPropItem()
    {

    }

    const string nameLbl    = "nameLbl";
    const string valueLbl   = "valueLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[] { nameLbl, valueLbl });
    }

    protected override void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener("update_lord_prop_item", OnUpdateLordPropItem);
    }

    /// <summary>
    /// Removes the same handler added in OnEnable, so a disabled or pooled item no longer receives
    /// the event.
    /// </summary>
    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener("update_lord_prop_item", OnUpdateLordPropItem);
    }

    void OnUpdateLordPropItem()
    {

    }
}
