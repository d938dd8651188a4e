/*
 * Base MonoBehaviour that, on Awake, wraps its own transform in a UITransContainer and then calls
 * the subclass's OnInit before OnInitEvent, so node lookups are ready for both.
 */
using UnityEngine;

/// <summary>
/// 查找节点的基类
/// </summary>
public abstract class FindNoder : MonoBehaviour
{
    protected UITransContainer Trans;

    protected abstract void OnInit();

    protected virtual void Awake()
    {
        Trans = new UITransContainer(transform);
        OnInit();
        OnInitEvent();
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    protected virtual void OnInitEvent()
    {
    }
}
