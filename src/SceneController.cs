/*
 * Static teardown helpers, one per scene type, called before leaving a city, world-map or PVE
 * scene.
 */
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.Map.UI;

/// <summary>
///  切换场景所用的Controller
/// </summary>
public class SceneController
{
    public static void DestroyCityScene()
    {
        AppFacade.Instance.RemoveCityMediator();
        CitySceneController.Instance.Destroy();
    }

    public static void DestroyMapScene()
    {
        // Map teardown releases entities, marches, manor polygons, the scene controller and cached
        // tile data. It then closes map-only windows and menus through notifications, and finally
        // asks MapProxy to send its remove-view request.
        MapEntityMgr.Instance.OnDestroy();
        MapMarchMgr.Instance.OnDestroy();
        ManorMgr.Instance.RemoveAllManorPolygons();
        MapScenceController.Instance.OnDestroy();
        MapTileDataJsonLoader.Instance.Clear();
        AppFacade.Instance.SendNotification("HideMarchQueueWindow");
        AppFacade.Instance.SendNotification("HideWorldCompassWindow");
        AppFacade.Instance.SendNotification("CloseCoordinateWindow");
        PopUpMenuMgr.Instance.HidePopUpMenu();
        MapProxy.Instance.SendRemoveViewReq();
    }

    public static void DestroyPVEScene()
    {
        AppFacade.Instance.RemovePVEStageMediator();
        MapMarchMgr.Instance.DestroyAllPVEMarch();
        PVEStageDataMgr.Instance.OnDestroy();
    }
}
