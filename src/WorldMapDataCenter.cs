/*
 * Loads the world map prefab asynchronously. Once it arrives, the code instantiates it under the
 * scene object tagged "WorldMapTag" and moves that object in front of the scene camera. It then
 * passes the camera position to WorldMapMgr and sends the notifications that open the world map
 * window. ShowMiniWorldMap must complete its load before IsShowResource or Destroy is called,
 * since both use EntityObj, which exists only after the callback.
 */
using SoltaTo.PB.Proto;
using UnityEngine;
// 世界地图的管理中心

internal class WorldMapDataCenter : Singleton<WorldMapDataCenter>
{
    private GameObject EntityObj;
    private GameObject WorldMap;            // 当前场景中的世界地图对象
    public AssetResource AssetRes;          

    public void ShowMiniWorldMap()
    {
        // 创建世界地图物体
        WorldMap = GameObject.FindGameObjectWithTag("WorldMapTag");
        // AssetRes first holds the pending load handle; LoadResComplete replaces it with the
        // loaded asset.
        AssetRes = Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Scene/WorldMap/WorldMap", LoadResComplete, LoadType.Resources);
    }
    /// <summary>
    /// 加载资源完毕回调
    /// </summary>
    /// <param name="asset"></param>
    private void LoadResComplete(AssetResource asset)
    {
        // A failed load logs the path and stops: nothing is instantiated and no notifications are
        // sent.
        if (asset == null || asset.resObj == null)
        {
            Debuger.LogError("Entity ResLoad Error Path=>" + (asset == null ? string.Empty : asset.path));
            return;
        }
        AssetRes = asset;
        Initialize();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Initialize()
    {
        InitResObj();

        InitEntity();
    }

    private void InitResObj()
    {
        // 取小地图对象
        EntityObj = UnityEngine.Object.Instantiate(AssetRes.resObj) as GameObject;
        // 讲资源赋值到Identity对象之下
        ComUtil.AttachIdentity(this.WorldMap.transform, this.EntityObj.transform);

        // 转换位置，到场景摄像机对象位置
        WorldMap.transform.localPosition = GameCamera.SceneCamera.transform.localPosition + new Vector3(0,0,1);
        // 显示大小
        EntityObj.transform.localScale = Vector3.one;
        EntityObj.transform.localRotation = Quaternion.identity;
        EntityObj.transform.localPosition = Vector3.zero;
        
    }

    // 初始化场景移动的物体
    private void InitEntity()
    {
        // 获取场景相机
        WorldMapMgr.Instance.UpdateCameraPos(GameCamera.SceneCamera.transform.localPosition);

        AppFacade.Instance.SendNotification("show_world_map_window");
        AppFacade.Instance.SendNotification("GOTO_WORLD_MAP");
        // 查询地图信息
        if (Singleton<UserDataMgr>.Instance.UnionID != 0)
        {
            // World map info is queried only when the player's UnionID is nonzero.
            BaseProxy<WorldMapProxy>.Instance.SendQueryWorldMapInfoReq(); //查询世界地图中的信息
        }
        
    }

    /// <summary>
    /// 是否显示小地图的资源物体
    /// </summary>
    /// <param name="isShow"></param>
    public void IsShowResource(bool isShow)
    {

        Transform child = EntityObj.transform.Find("Resource");  //查询子节点是否有Resource信息
        // When the instance has no child named "Resource", the call does nothing.
        if (child == null) return;
        child.gameObject.SetActive(isShow);
    }
    /// <summary>
    /// 销毁世界地图的资源
    /// </summary>
    public void Destroy()
    {
        GameObject.Destroy(this.EntityObj);
    }
}
