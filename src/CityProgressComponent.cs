/*
 * Shows a timed progress bar with an icon and remaining-time text above a building. Init loads the
 * Progress prefab under ProgressPos, except for buildings with an IsFixed value above 1. It caches
 * the bar transform, the icon renderer and the time TextMesh, then leaves the bar hidden. ShowView
 * activates it, subscribes OnTimer to the time manager's timer event and calls SetIcon. SetIcon
 * picks the icon and the TimeInfo source from the building state, or hides the view again. Each
 * timer tick advances the TimeInfo through the supplied delegate and redraws the text and bar.
 * HideView and Destroy both remove the subscription.
 */
using System;
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;

/// <summary>
/// 城市实体
/// </summary>
public class CityProgressComponent: IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// 进度条GameObject
    /// </summary>
    GameObject _progressObj;
    /// <summary>
    /// 时间Text
    /// </summary>
    TextMesh _timeMesh;
    /// <summary>
    /// 进度条Transform
    /// </summary>
    Transform _progress;
    /// <summary>
    /// icon
    /// </summary>
    SpriteRenderer _icon;
    /// <summary>
    /// 进度数据
    /// </summary>
    TimeInfo _timeInfo;
    /// <summary>
    /// CityProgressComponent构造函数
    /// </summary>
    public CityProgressComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CityEntityVO vo = _entity.EntityVO;
        // The IsFixed rule matches the HUD component: values above 1 get no progress bar.
        if (vo == null || _entity.Model == null || vo.BuildData.IsFixed > 1)
        {
            return;
        }
        Transform progressPos = _entity.Model.Find("ProgressPos");
        if (progressPos == null)
        {
            return;
        }
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Scene/City/Progress/Progress", (asset) =>
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                return;
            }
            // The entity may have been destroyed while the prefab was loading, so nothing is built
            // for it.
            if (_entity == null || _entity.EntityVO == null)
            {
                return;
            }
            _progressObj = GameObject.Instantiate(asset.resObj) as GameObject;
            _progressObj.transform.parent = progressPos;
            _progressObj.transform.localPosition = new Vector3(0, 0, -0.7f);

            _progress = _progressObj.transform.Find("Progress");
            if (_progress == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Progress Transform", vo.Type);
                return;
            }
            Transform icon = _progressObj.transform.Find("Icon");
            if (icon == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Icon Transform", vo.Type);
                return;
            }
            _icon = icon.GetComponent<SpriteRenderer>();
            if (_icon == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Icon SpriteRenderer", vo.Type);
                return;
            }
            Transform time = _progressObj.transform.Find("Time");
            if (time == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Time Transform", vo.Type);
                return;
            }
            _timeMesh = time.GetComponent<TextMesh>();
            if (_timeMesh == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Info->Time TextMesh", vo.Type);
                return;
            }

            // The bar stays hidden until a state such as ConstructState calls ShowView.
            _progressObj.SetActive(false);
        }, LoadType.Resources);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        // This only swaps which TimeInfo is tracked, and only while the bar is visible. In any
        // other state the previous _timeInfo is kept.
        if (_progressObj != null && _progressObj.activeSelf)
        {
            CityState state = _entity.EntityVO.State;
            if (state == CityState.Construct || state == CityState.Dismantle || state == CityState.Upgrade)
            {
                _timeInfo = _entity.EntityVO.BuildTimeInfo;
            }
            else if (state == CityState.Product)
            {
                _timeInfo = _entity.EntityVO.WorkTimeInfo;
            }
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        // The timer handler is removed whatever isDestroyData is, so ticks stop even when the data
        // is kept.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        if (isDestroyData)
        {
            _entity = null;
        }
    }
    /// <summary>
    /// 显示更多节点
    /// </summary>
    public void ShowView()
    {
        _progressObj.SetActive(true);
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        // SetIcon runs last, so in a state without a bar it hides the bar again and removes the
        // handler.
        SetIcon();
    }
    /// <summary>
    /// 隐藏更多节点
    /// </summary>
    public void HideView()
    {
        _progressObj.SetActive(false);
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }
    /// <summary>
    /// 设置icon
    /// </summary>
    private void SetIcon()
    {
        if (_icon == null)
        {
            return;
        }
        CityState state = _entity.EntityVO.State;
        BuildType type = _entity.EntityVO.Type;
        // The sprite array is indexed by the CityIcon enum value.
        Sprite[] sprites = Singleton<CitySceneRes>.Instance.GetSprite<Sprite>("Prefabs/Scene/City/Progress/ProgressRes");
        if (state == CityState.Construct || state == CityState.Dismantle)
        {
            _timeInfo = _entity.EntityVO.BuildTimeInfo;
            _icon.sprite = sprites[(int)CityIcon.Hammer];
        }
        else if (state == CityState.Upgrade)
        {
            _timeInfo = _entity.EntityVO.BuildTimeInfo;
            _icon.sprite = sprites[(int)CityIcon.Upgrade];
        }
        else if (state == CityState.Product)
        {
            _timeInfo = _entity.EntityVO.WorkTimeInfo;
            // HallOfWar reuses the Chariot icon. A production building of any type not listed
            // keeps whatever icon sprite it already had.
            if (type == BuildType.Cavalry)
            {
                _icon.sprite = sprites[(int)CityIcon.Cavalry];
            }
            else if(type == BuildType.Chariot)
            {
                _icon.sprite = sprites[(int)CityIcon.Chariot];
            }
            else if(type == BuildType.Range)
            {
                _icon.sprite = sprites[(int)CityIcon.Range];
            }
            else if(type == BuildType.Infantry)
            {
                _icon.sprite = sprites[(int)CityIcon.Infantry];
            }
            else if(type == BuildType.HallOfWar)
            {
                _icon.sprite = sprites[(int)CityIcon.Chariot];
            }
            else if(type == BuildType.University)
            {
                _icon.sprite = sprites[(int)CityIcon.University];
            }
            else if(type == BuildType.Hospital)
            {
                _icon.sprite = sprites[(int)CityIcon.Hospital];
            }
        }
        else
        {
            HideView();
            return;
        }
        if (_timeInfo != null)
        {
            // GetProgress updates _timeInfo in place through ref. The bar then scales on x only,
            // clamped to 0..1. Example: a TimeProgress of 1.2 draws a full bar, and -0.1 draws an
            // empty one.
            Singleton<TimeDataMgr>.Instance.GetProgress(ref _timeInfo);
            _timeMesh.text = DataUtil.SecondsFormat(_timeInfo.RemainTime);
            _progress.transform.localScale = new Vector3(Mathf.Clamp(_timeInfo.TimeProgress, 0f, 1f), 1, 1);
        }
    }
    /// <summary>
    /// OnTimer
    /// </summary>
    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        if (_timeInfo == null)
        {
            return;
        }
        // The timer passes a TimerProgress delegate that advances the TimeInfo by ref, in the same
        // way as GetProgress in SetIcon.
        func(ref _timeInfo);
        // Once the time has ended, the text and bar stop changing. Only a building in Dismantle
        // state reacts, by sending DISMANTLE_BUILD with its PositionID.
        if (!_timeInfo.IsTimeEnd)
        {
            _timeMesh.text = DataUtil.SecondsFormat(_timeInfo.RemainTime);
            _progress.transform.localScale = new Vector3(Mathf.Clamp(_timeInfo.TimeProgress, 0f, 1f), 1, 1);
        }
        else
        {
            if (_entity.EntityVO.State == CityState.Dismantle)
            {
                AppFacade.Instance.SendNotification<int>("DISMANTLE_BUILD", _entity.EntityVO.PositionID);
            }
        }
    }
}
