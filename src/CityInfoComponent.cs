/*
 * Shows a name label above a building, but only while the camera is being slid. Init loads the
 * Info prefab under the model's InfoPos anchor and writes the translated, upper-cased building
 * name into its TextMesh. It hides the label and then subscribes to the camera manager's
 * slide-begin and slide-end events. Slide begin shows the label and sends HideBuildFunction,
 * unless the camera is in a focus move. Slide end hides the label again.
 */
using System;
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;

/// <summary>
/// 城市实体
/// </summary>
public class CityInfoComponent: IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// 信息GameObject
    /// </summary>
    GameObject _nameInfo;
    /// <summary>
    /// 名称Text
    /// </summary>
    TextMesh _textMesh;
    /// <summary>
    /// CityInfoComponent构造函数
    /// </summary>
    public CityInfoComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CityEntityVO vo = _entity.EntityVO;
        if (vo == null || vo.BuildData == null || _entity.Model == null)
        {
            return;
        }
        Transform infoPos = _entity.Model.Find("InfoPos");
        if (infoPos == null)
        {
            return;
        }
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Scene/City/Info/Info", (asset) =>
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                return;
            }
            _nameInfo = GameObject.Instantiate(asset.resObj) as GameObject;
            _nameInfo.transform.parent = infoPos;
            _nameInfo.transform.localPosition = new Vector3(0, 0, -0.6f);

            Transform name = _nameInfo.transform.Find("Name");
            if (name == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Info->Name Transform", vo.Type);
                return;
            }
            _textMesh = name.GetComponent<TextMesh>();
            if (_textMesh == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find Info->Name TextMesh", vo.Type);
                return;
            }
            // The name passes through UIUtil.XLAT and is then upper-cased before it is shown.
            _textMesh.text = UIUtil.XLAT(vo.BuildData.Name, false, false).ToUpper();

            UpdateInfoState(false);
            // The handlers are attached only after the Name TextMesh is found. A failed load, or a
            // prefab without Name, leaves the label without camera-driven visibility.
            Singleton<GameCameraMgr>.Instance.OnSlideBgnEvent += OnSlideBgn;
            Singleton<GameCameraMgr>.Instance.OnSlideEndEvent += OnSlideEnd;
        }, LoadType.Resources);
    }

    public void Refresh()
    {
        
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        
    }
    /// <summary>
    /// 更新信息显示状态
    /// </summary>
    /// <param name="isEnabel"></param>
    public void UpdateInfoState(bool isEnabel)
    {
        if (_nameInfo != null)
        {
            _nameInfo.SetActive(isEnabel);
        }
    }
    /// <summary>
    /// OnSlideBgn
    /// </summary>
    /// <param name="sceneCameraPosition"></param>
    /// <param name="modelCameraPosition"></param>
    private void OnSlideBgn(Vector3 sceneCameraPosition, Vector3 modelCameraPosition)
    {
        // During a focus move the label stays hidden and no notification is sent.
        if (!Singleton<GameCameraMgr>.Instance.IsFocusMoving)
        {
            AppFacade.Instance.SendNotification("HideBuildFunction");
            UpdateInfoState(true);
        }
    }
    /// <summary>
    /// OnSlideEnd
    /// </summary>
    /// <param name="sceneCameraPosition"></param>
    /// <param name="modelCameraPosition"></param>
    private void OnSlideEnd(Vector3 sceneCameraPosition, Vector3 modelCameraPosition)
    {
        UpdateInfoState(false);
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        if (isDestroyData)
        {
            // The handlers are removed only when the label was instantiated. Removing a delegate
            // that was never added leaves a C# event unchanged.
            if (_nameInfo != null)
            {
                Singleton<GameCameraMgr>.Instance.OnSlideBgnEvent -= OnSlideBgn;
                Singleton<GameCameraMgr>.Instance.OnSlideEndEvent -= OnSlideEnd;
            }
            _entity = null;
            _nameInfo = null;
            _textMesh = null;
        }
    }
}
