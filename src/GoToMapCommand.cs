/*
 * Switches to the world map scene. When leaving the city, it records the player's own castle ID
 * and tears down the city scene, then clears every object pool and loads "Map". The third
 * LoadScene argument is evaluated before the load, while CurrSceneType still holds the old scene.
 * Once loading finishes, OnLoadSceneComplete sets the scene type and sets up the map controllers,
 * camera and main window. It then either forwards the received coordinate through
 * "TransmitCoordinate" or centres the camera on the own castle and asks MapProxy for that area's
 * view.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using SoltaTo.Map;
using SoltaTo.Map.UI;

/// <summary>
/// 跳转世界地图
/// </summary>
public class GoToMapCommand : SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        base.Execute(notification);

        if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
        {
            Singleton<TileGridDataMgr>.Instance.SetSelfCastleID();
            SceneController.DestroyCityScene();
        }
        SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.DestroyPoolAll();
        notification.Receive<CurrentCoordinateVO>(delegate (CurrentCoordinateVO vo)
        {
            Singleton<SceneMgr>.Instance.LoadScene("Map", delegate ()
            {
                OnLoadSceneComplete(vo);
            }, Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City);
        });
    }

    private void OnLoadSceneComplete(CurrentCoordinateVO vo)
    {
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.MUSIC_WORLDMAP);
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
        // Leaving the map clears the tile data that the start loaded; it is read again only then.
        if (Singleton<MapTileDataJsonLoader>.Instance.datas.Datas.Length == 0)
            Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);
        Singleton<MapScenceController>.Instance.InitControlObj();
        Singleton<GameCameraMgr>.Instance.Init();
        AppFacade.Instance.SendNotification("ShowMainWindow");

        if(vo != null)
        {
            Camera.main.transform.position = new Vector3(-50000, -50000, -70);
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", vo);
        }
        else
        {
            // With no coordinate, the camera jumps to the centre of the castle's tile, and the
            // same tile position goes into the view update request.
            Vector2 selfCastlePos = Singleton<TileGridDataMgr>.Instance.SelfCastlePos;
            Singleton<GameCameraMgr>.Instance.JumpToPosition(CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(selfCastlePos));
            BaseProxy<MapProxy>.Instance.SendUpdateViewReq(selfCastlePos);
        }
        Debuger.Log("Map场景加载完成");
    }
}
