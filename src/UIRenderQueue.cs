/*
 * Sets the material render queue of one renderer, or of all renderers under this object, to the
 * value passed to SetQueue. While enabled it adds itself to the RenderQueueList of TargetPanel,
 * which defaults to the nearest parent UIPanel, and it removes itself on disable. TargetType
 * chooses between a single renderer and all child renderers, and both are looked up once in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRenderQueue : MonoBehaviour
{
    public ChangeType TargetType;
    public UIPanel TargetPanel;
    public UIWidget TargetWidget;

    private Renderer _renderer;
    private Renderer[] _renderers;
    /// <summary>
    /// Last queue applied; starting at int.MinValue makes the first SetQueue call always apply.
    /// </summary>
    private int _lasetQueue = int.MinValue;

    void Awake()
    {
        if (TargetPanel == null)
        {
            TargetPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        }

        if (TargetType == ChangeType.Single)
        {
            _renderer = GetComponent<Renderer>();
        }
        else if (TargetType == ChangeType.Multi)
        {
            // Collected once, so renderers added later are not updated.
            _renderers = GetComponentsInChildren<Renderer>();
        }
    }

    void OnEnable()
    {
        if (TargetPanel)
        {
            TargetPanel.RenderQueueList.Add(this);
        }
    }

    void OnDisable()
    {
        if (TargetPanel)
        {
            TargetPanel.RenderQueueList.Remove(this);
        }
    }

    public void SetQueue(int queue)
    {
        if (_lasetQueue != queue)
        {
            _lasetQueue = queue;
            if (TargetType == ChangeType.Single)
            {
                // Renderer.material gives the renderer its own material instance, so the shared
                // material is left unchanged.
                _renderer.material.renderQueue = _lasetQueue;
            }
            else if (TargetType == ChangeType.Multi)
            {
                for (int i = 0; i < _renderers.Length; i++)
                {
                    _renderers[i].material.renderQueue = _lasetQueue;
                }
            }
        }
    }
}
