/*
 * Switches to the city scene. It tears down the current map, city or PVE scene, clears all object
 * pools and loads the "City" scene. When loading completes, it sets up the camera, mediators, city
 * and worker data, the main window and the music.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;

public class GoToCityCommand : SimpleCommand
{

    public override void Execute(INotification notification)
    {
        base.Execute(notification);

        if (SceneMgr.Instance.CurrSceneType == SceneType.Map)
        {
            SceneController.DestroyMapScene();
        }
        else if (SceneMgr.Instance.CurrSceneType == SceneType.City)
        {
            SceneController.DestroyCityScene();
        }else if (SceneMgr.Instance.CurrSceneType == SceneType.PVEStage)
        {
            SceneController.DestroyPVEScene();
        }

        SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.DestroyPoolAll();

		// The last argument is true only when leaving the map scene.
		SceneMgr.Instance.LoadScene("City", OnLoadSceneComplete, SceneMgr.Instance.CurrSceneType == SceneType.Map);
    }

    private void OnLoadSceneComplete()
    {

        // CurrSceneType still holds the previous scene here, so this check must stay before it is
        // set to City. Only arrivals from Login, BeginCG or RoleCreate send the enter-scene-ready
        // request.
        if (SceneMgr.Instance.CurrSceneType == SceneType.Login
            || SceneMgr.Instance.CurrSceneType == SceneType.BeginCG
            || SceneMgr.Instance.CurrSceneType == SceneType.RoleCreate)
        {
            BaseProxy<ConnectProxy>.Instance.SendEnterSceneReadyReq();
        }

        // In asset bundle mode, the camera and city prefabs are created here.
        if (AssetsModelMgr.IsAssetBundleModel)
        {
            Helper.Instance.InstantiateCameraPrefab();
            Helper.Instance.InstantiateCityPrefab();
        }
        SceneMgr.Instance.CurrSceneType = SceneType.City;
        
        GameCameraMgr.Instance.Init();
        
        AppFacade.Instance.InitCityMediator();

        //城市数据重新加载
        CitySceneController.Instance.Init();

        WorkerDataMgr.Instance.Init();

        AppFacade.Instance.SendNotification("ShowMainWindow");

        AppFacade.Instance.SendNotification("update_unlock_landgroup_effect");
        
		AppFacade.Instance.SendNotification("update_res_field_data");


        //背景音乐
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.MUSIC_CITY);
        BaseProxy<WishTreeProxy>.Instance.SendWishTreeFreeNumReq();

        Singleton<NewbieGuideDataMgr>.Instance.CheckNewbieGuide(0);
    }
}
