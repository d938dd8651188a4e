/*
 * Returns to the login scene. Coming from City, Map or PVEStage, all three scene teardowns run
 * whichever one is current, and every pool is cleared; other scene types skip teardown.
 * CurrSceneType becomes Login only once the scene has loaded, and "ShowLoginWindow" is sent at
 * that point.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using SoltaTo.Map;
using SoltaTo.Map.UI;

public class ShowLoginWinCommand : SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        base.Execute(notification);

        // 销毁场景
        switch (Singleton<SceneMgr>.Instance.CurrSceneType)
        {
            case SceneType.City:
            case SceneType.Map:
            case SceneType.PVEStage:
                SceneController.DestroyMapScene();
                SceneController.DestroyCityScene();
                SceneController.DestroyPVEScene();
                SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.DestroyPoolAll();
                break;
        }

        Singleton<SceneMgr>.Instance.LoadScene("Login", ShowLogin);
    }

    private void ShowLogin()
    {
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Login;
        AppFacade.Instance.SendNotification("ShowLoginWindow");
    }
}
