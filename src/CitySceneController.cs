/*
 * Builds and tears down the city scene. Init needs CityScene.Awake to have run first. It registers
 * each Area and AreaGroup under the cached transforms, creates entities from the server's
 * BuildInfo dictionary, then moves the camera. IsSceneEntityInit is false while the entities are
 * created and true afterwards; CityUtil.CheckImmediate reads it before reporting a free
 * construction. Destroy saves the camera before clearing the managers, so the next Init returns to
 * the same view.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class CitySceneController : Singleton<CitySceneController> {

    public bool IsSceneEntityInit { get; set; }

    private Vector3 _oldCityPos;
    private float _oldCitySize;
    public void Init() {
	    InitArea();
        InitAreaGroup();
        InitEntity();
        MoveCityCamera();
    }
    
    private void InitArea() {
        // Passing true includes inactive children. Areas whose positionID is 0 are not registered.
        SpriteRenderer[] areaArray = CityScene.AreaTrans.GetComponentsInChildren<SpriteRenderer>(true);
        for (int i = 0; i < areaArray.Length; i++) {
            Area area = areaArray[i].gameObject.GetSafeComponent<Area>();
            if (area.positionID != 0) {
                CityMgr.AddArea(area.positionID, area);
            }
        }
    }

    private void InitAreaGroup() {
        SpriteRenderer[] areaGroupArray = CityScene.AreaGroupTrans.GetComponentsInChildren<SpriteRenderer>(true);
        for (int i = 0; i < areaGroupArray.Length; i++) {
            AreaGroup areaGroup =  areaGroupArray[i].gameObject.GetSafeComponent<AreaGroup>();
            // Area groups are registered under their GameObject name.
            CityMgr.AddAreaGroup(areaGroup.name, areaGroup);
        }
        // 刷新迷雾(因数据还没初始化)
        AppFacade.Instance.SendNotification("update_land_group");
    }

    private void InitEntity() {
        IsSceneEntityInit = false;
        Dictionary<int, BuildInfo> infoDic = Singleton<ServerDataMgr>.Instance.GetBuildInfoDic();
        // Even with no server data, components are refreshed and the flag is set, so the scene
        // still counts as initialised.
        if (infoDic == null || infoDic.Count == 0) {
            CityMgr.ForceRefreshComponent();
            IsSceneEntityInit = true;
            return;
        }
        foreach (KeyValuePair<int, BuildInfo> pair in infoDic) {
            BuildInfo info = pair.Value;
            // Entries whose build_position has no BuildPositionPB row are logged and skipped, not
            // created.
            BuildPositionPB table = TableDataMgr.GetTable<BuildPositionTable>().GetData(info.build_position);
            if (table == null) {
                Debuger.LogError("格子查找不到" + info.build_position);
                continue;
            }
            CityMgr.CreateEntity(info);
        }
        CityMgr.ForceRefreshComponent();
        IsSceneEntityInit = true;
    }

    private void SaveCityCameraInfo() {
        _oldCityPos = GameCamera.SceneCamera.transform.position;
        _oldCitySize = GameCamera.SceneCamera.orthographicSize;
    }

    private void MoveCityCamera() {
        // _oldCitySize starts at 0, so before any Destroy has saved the camera this fallback to a
        // fixed default view applies whenever MinZoomSize is above 0.
        if (_oldCitySize < CameraArgs.MinZoomSize) {
            _oldCityPos = new Vector3(1.858f, 9.532f, 20);
            _oldCitySize = CameraArgs.DefaultZoomSize;
        }
        Singleton<GameCameraMgr>.Instance.MoveCityCamera( _oldCityPos, _oldCitySize );
    }

    #region 销毁

    public void Destroy() {
        // The camera is saved first so the next MoveCityCamera can restore it.
        SaveCityCameraInfo();
        Singleton<AreaMgr>.Instance.DestroyAll();
        Singleton<AreaGroupMgr>.Instance.DestroyAll();
        Singleton<CityEntityMgr>.Instance.DestroyAll();
        Singleton<CityEntityMapping>.Instance.DestroyAll();

        // 资源田生产信息状态关闭
        AppFacade.Instance.SendNotification("res_field_close_timer");
    }
    #endregion
}
