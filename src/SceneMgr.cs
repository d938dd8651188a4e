/*
 * Loads scenes asynchronously behind either a loading panel with a progress bar or the cloud
 * transition, and signals when loading is complete. LoadScene picks the panel, subscribes OnUpdate
 * to its per-frame callback and starts the Load coroutine; on the cloud path this happens only
 * after the cover-in animation ends. OnUpdate then polls the shared asyncOperation every frame.
 * When the load is done, OnUpdate runs DoSceneComplete, which clears state and invokes the
 * caller's callback, and then sends SCENE_COMPLETE; on the cloud path that notice waits for the
 * cover-out animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// 场景管理器
/// </summary>
public class SceneMgr : Singleton<SceneMgr>
{
    /// <summary> 加载界面 </summary>
    private Loading loading
    {
        get
        {
            // Created on first access and cached until DoSceneComplete clears it.
            if (_loading == null) _loading = UIMgr.Instance.ChangeUI<Loading>("Prefabs/UI/Panel/Scene/Loading Panel", UIMgr.Layer.UI);
            return _loading;
        }
    }
    private Loading _loading;

    /// <summary> 场景切换界面 </summary>
    private Clouding clouding
    {
        get
        {
            if (_clouding == null) _clouding = UIMgr.Instance.PushUI<Clouding>("Prefabs/UI/Panel/Scene/Clouding Panel", UIMgr.Layer.System);
            return _clouding;
        }
    }
    private Clouding _clouding;

    /// <summary> 当前场景类型 </summary>
    public SceneType CurrSceneType { get; set; }

    public bool LoadScene(string SceneName, Action OnLoadSceneComplete = null, bool IsCloud = false)
    {
        AppFacade.Instance.SendNotification(NotificationName.LOADING_NOW);
        // A non-null asyncOperation means a load is already running, so the call is refused and
        // returns false.
        if (asyncOperation == null)
        {
            onLoadSceneComplete = OnLoadSceneComplete;

            UIMgr.Instance.CloseAll();

            if (IsCloud)
            {
                if(clouding != null)
                {
                    _clouding.onUpdate += OnUpdate;
                    _clouding.IsAcitive = true;
                    // _isClouding lets OnUpdate recognise the cloud path, because _loading is
                    // normally null there.
                    _isClouding = true;
                    clouding.PlayCloudIn(delegate { CoroutineUtils.Instance.StartCoroutine(Load(SceneName)); });
                }
            }
            else
            {
                if(loading != null) 
                {
                    UIMgr.Instance.Top(_loading, UIMgr.Layer.UI);
                    _loading.onUpdate += OnUpdate;
                    _loading.IsAcitive = true;
                    CoroutineUtils.Instance.StartCoroutine(Load(SceneName));
                }
            }

            return true;
        }
        return false;
    }

    private void OnUpdate()
    {
        if(_loading != null)
        {
            if (asyncOperation != null)
            {
                // The load fraction becomes a target percent, so 0.5 sets 50. Completion also
                // waits until the bar's displayed counter reaches 100, not just until the
                // operation reports done.
                _loading.progress = (int)(asyncOperation.progress * 100);
                if (asyncOperation.isDone && _loading.progress == 100)
                {
                    DoSceneComplete();
                    AppFacade.Instance.SendNotification(NotificationName.SCENE_COMPLETE);
                }
            }
        }
        else if(_isClouding)
        {
            if (asyncOperation != null && asyncOperation.isDone)
            {
                DoSceneComplete();
                CoroutineUtils.Instance.StartCoroutine(CloudOut());
                _isClouding = false;
            }
        }
    }

    /// <summary> 异步加载场景 coroutine </summary>
    AsyncOperation asyncOperation;
    private Action onLoadSceneComplete;
    private bool _isClouding = false;//是否在播放云效果

    /// <summary> 协程 加载场景 </summary>
    IEnumerator Load(string name)
    {
        // Clearing the field first and waiting a frame means OnUpdate sees no operation until
        // LoadSceneAsync has actually started.
        asyncOperation = null;
        yield return new WaitForEndOfFrame();
        asyncOperation = SceneManager.LoadSceneAsync(name);
        yield return asyncOperation;
    }

    private void DoSceneComplete()
    {
        asyncOperation = null;
        _loading = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        if (onLoadSceneComplete != null) { onLoadSceneComplete (); onLoadSceneComplete = null; }
    }

    IEnumerator CloudOut()
    {
        yield return new WaitForEndOfFrame();
        _clouding.PlayCloudOut(delegate {
            UIMgr.Instance.PopUI(_clouding, UIMgr.Layer.System);
            _clouding = null;
            AppFacade.Instance.SendNotification(NotificationName.SCENE_COMPLETE);
        });
    }

}
