/*
 * Shows a tip bubble above a building that swings for 1 second and then rests for 4 seconds. Init
 * loads the Tip prefab under TipPos and names it after the PositionID. It caches the background
 * and icon renderers, adds a ping-pong rotation tween, and leaves the bubble hidden with type
 * Null. Update is hooked to the time manager's update event as soon as Init passes its checks,
 * without waiting for the prefab. It watches construction and upgrade time, and raises the Free
 * tip once when the remaining time drops below the user's FreeTime. SetActive swaps sprites
 * through a second asynchronous load and starts the swing coroutine. Destroy unhooks Update and
 * stops the coroutine.
 */
using System;
using System.Collections;
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;

/// <summary>
/// 城市实体
/// </summary>
public class CityTipComponent: IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// 提示GameObject
    /// </summary>
    GameObject _tipObj;
    /// <summary>
    /// 背景图
    /// </summary>
    SpriteRenderer _tipBg;
    /// <summary>
    /// 提示图
    /// </summary>
    SpriteRenderer _tip;
    /// <summary>
    /// 进度数据
    /// </summary>
    TimeInfo _timeInfo;
    /// <summary>
    /// 当前提示类型
    /// </summary>
    TipType _currType;
    /// <summary>
    /// 动画
    /// </summary>
    TweenRotation _rotation;
    /// <summary>
    /// 是否运动动画
    /// </summary>
    bool _isRotation = false;
    /// <summary>
    /// 协程
    /// </summary>
    private Coroutine _coroutine;
    /// <summary>
    /// 显示一秒
    /// </summary>
    WaitForSeconds _show = new WaitForSeconds(1);
    /// <summary>
    /// 隐藏4秒
    /// </summary>
    WaitForSeconds _hide = new WaitForSeconds(4);
    /// <summary>
    /// CityTipComponent构造函数
    /// </summary>
    public CityTipComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CityEntityVO vo = _entity.EntityVO;
        if (vo == null || _entity.Model == null)
        {
            return;
        }
        Transform tipPos = _entity.Model.Find("TipPos");
        if (tipPos == null)
        {
            return;
        }

        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Scene/City/Tip/Tip", (asset) =>
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                return;
            }
            if (_entity == null || _entity.EntityVO == null)
            {
                return;
            }
            _tipObj = GameObject.Instantiate(asset.resObj) as GameObject;
            _tipObj.transform.parent = tipPos;
            _tipObj.transform.localPosition = new Vector3(0, 0, -0.8f);
            // The tip object is named with the building's PositionID.
            _tipObj.name = vo.PositionID.ToString();

            _tipBg = _tipObj.GetComponent<SpriteRenderer>();
            if (_tipBg == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find TipBg SpriteRenderer", vo.Type);
                return;
            }
            // Find("Icon") is followed directly by GetComponent, so the null check only covers a
            // missing renderer.
            _tip = _tipObj.transform.Find("Icon").GetComponent<SpriteRenderer>();
            if (_tip == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Tip SpriteRenderer", vo.Type);
                return;
            }
            // The tween swings between +10 and -10 degrees on z, with a 0.2 duration, eased and
            // ping-ponged.
            _rotation = TweenUtil.AddTweenRotation(_tipObj, new Vector3(0, 0, 10f), new Vector3(0, 0, -10f), 0.2f,
                0, UITweener.Method.EaseInOut, UITweener.Style.PingPong);

            _tipObj.gameObject.SetActive(false);
            // Starting from Null means a later SetActive(TipType.Null) returns at once instead of
            // hiding the bubble again.
            _currType = TipType.Null;
        }, LoadType.Resources);
        // Update runs on every time-manager update from this point on, before the prefab may
        // exist.
        Singleton<TimeDataMgr>.Instance.OnUpdateEvent += Update;
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        // Only Construct and Upgrade are timed here. The advanced TimeInfo is written back onto
        // the entity data.
        if (_entity.EntityVO.State == CityState.Construct || _entity.EntityVO.State == CityState.Upgrade)
        {
            _timeInfo = _entity.EntityVO.BuildTimeInfo;
            Singleton<TimeDataMgr>.Instance.GetProgress(ref _timeInfo);
            _entity.EntityVO.BuildTimeInfo = _timeInfo;
            // IsFreeBuild makes this fire once per build. Example: with FreeTime 300, a RemainTime
            // of 299 shows the Free tip and sets the flag, so later ticks skip this block.
            if (!_entity.EntityVO.IsFreeBuild && _timeInfo.RemainTime < Singleton<UserDataMgr>.Instance.FreeTime)
            {
                SetActive(TipType.Free);
                _entity.EntityVO.IsFreeBuild = true;
            }
        }
    }
    /// <summary>
    /// 设置显示
    /// </summary>
    /// <param name="type"></param>
    public void SetActive(TipType type)
    {
        // Asking for the current type again does nothing, which stops repeated loads and
        // coroutines.
        if (_currType == type)
        {
            return;
        }
        if (type == TipType.Null)
        {
            _tipObj.gameObject.SetActive(false);
            StopCoroutine();
        }
        else if (type == TipType.Free)
        {
            // The Free tip uses only its own background sprite and hides the icon child.
            Singleton<ResourceMgr>.Instance.LoadAsync<Sprite>("Prefabs/Scene/City/Tip/CT_TipFree", (asset) =>
            {
                if (asset == null || asset.resObj == null)
                {
                    Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                    return;
                }
                _tipBg.sprite = asset.resObj as Sprite;
                _tip.gameObject.SetActive(false);
                _tipObj.gameObject.SetActive(true);
                _isRotation = true;
                _coroutine = SingletonMB<CoroutineUtils>.Instance.StartCoroutine(TweenRotation());

            }, LoadType.Resources);
        }
        else
        {
            Singleton<ResourceMgr>.Instance.LoadAsync<Sprite>("Prefabs/Scene/City/Tip/CT_TipBg", (asset) =>
            {
                if (asset == null || asset.resObj == null)
                {
                    Debuger.LogWarning("Entity ResLoad Error Path=> {0}", asset.path);
                    return;
                }
                _tipBg.sprite = asset.resObj as Sprite;
                Sprite[] sprites = Singleton<CitySceneRes>.Instance.GetSprite<Sprite>("Prefabs/Scene/City/Tip/TipRes");
                // Other types show a common background plus an icon from TipRes, indexed by the
                // TipType value.
                _tip.sprite = sprites[(int)type];
                _tip.gameObject.SetActive(true);
                _tipObj.gameObject.SetActive(true);
                _isRotation = true;
                _coroutine = SingletonMB<CoroutineUtils>.Instance.StartCoroutine(TweenRotation());
            }, LoadType.Resources);
        }
        // The type is recorded at once, before either load callback runs, so a repeat request for
        // the same type during the load returns early.
        _currType = type;
    }
    private IEnumerator TweenRotation()
    {
        // Each cycle enables the tween for 1 second, resets it and rests for 4 seconds, which
        // makes a 5-second cycle. The loop ends once _isRotation is cleared or the tween is
        // missing.
        while (_rotation != null && _isRotation)
        {
            _rotation.enabled = true;
            yield return _show;
            _rotation.enabled = false;
            // Resetting the rotation makes the bubble rest upright between swings.
            _tipObj.transform.localRotation = Quaternion.identity;
            yield return _hide;
        }
    }
    /// <summary>
    /// 停止协程
    /// </summary>
    private void StopCoroutine()
    {
        // Clearing the flag also ends a loop that is not stopped directly, and StopCoroutine halts
        // the tracked coroutine at once.
        if (_isRotation)
        {
            _isRotation = false;
        }
        if (_coroutine != null)
        {
            SingletonMB<CoroutineUtils>.Instance.StopCoroutine(_coroutine);
            _coroutine = null;
        }
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= Update;
        StopCoroutine();
        if (isDestroyData)
        {
            _entity = null;
            _tip = null;
            _tipObj = null;
        }
    }
}
