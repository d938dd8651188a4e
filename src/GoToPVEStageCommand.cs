/*
 * Moves to the PVE stage scene from whichever scene is current. Teardown depends on CurrSceneType:
 * the map loses its entities, marches, map windows, pop-up menu and server view; the city loses
 * its mediators and controller; an existing PVE stage is destroyed before being loaded again.
 * After all pools are cleared it loads "PVEStage". The completion callback then sets the scene
 * type, prepares the camera and mediators, and sends the notifications that show the main window
 * and update the march root.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using SoltaTo.Map;

/// <summary>
/// 跳转PVE关卡
/// </summary>
public class GoToPVEStageCommand : SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        base.Execute(notification);

        if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
        {
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Singleton<MapMarchMgr>.Instance.OnDestroy();
            AppFacade.Instance.SendNotification("HideMarchQueueWindow");
            AppFacade.Instance.SendNotification("HideWorldCompassWindow");
            AppFacade.Instance.SendNotification("CloseCoordinateWindow");
            Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
            BaseProxy<MapProxy>.Instance.SendRemoveViewReq();
        }
        else if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
        {
            AppFacade.Instance.RemoveCityMediator();
            Singleton<CitySceneController>.Instance.Destroy();
            
        }
        else if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.PVEStage)
        {
            SceneController.DestroyPVEScene();
        }

        SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.DestroyPoolAll();
        Singleton<SceneMgr>.Instance.LoadScene("PVEStage", delegate (){
            OnLoadSceneComplete();
        },false);
    }

    private void OnLoadSceneComplete()
    {
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.PVEStage;

        // In asset bundle mode, the PVE camera prefab is instantiated before GameCameraMgr.Init
        // runs.
        if (AssetsModelMgr.IsAssetBundleModel == true)
        {
            Singleton<Helper>.Instance.InstantiatePrefab("Assets/Resources/Prefabs/Scene/City/Other/PVECamera");
        }
        Singleton<GameCameraMgr>.Instance.Init();
        SingletonMB<AudioManager>.Instance.StopSound(GameSoundEnum.MUSIC_LOADING);
        // The PVE mediators are initialised before the two notifications below are sent.
        AppFacade.Instance.InitPVEStageMediator();
        AppFacade.Instance.SendNotification("ShowMainWindow");     
        AppFacade.Instance.SendNotification("UpdatePVEMarchRoot");
    }

}
