/*
 * Sends two notifications through the facade. A mediator answers the first at once by storing the
 * copy text; a command handles the second over frames, and must switch the scene from Login to
 * RoleCreate within 300 frames.
 */
using UnityEngine;
using Xunit;

// AppFacade registers the project's mediators and commands; a notification sent
// through AppFacade.Instance reaches them.
public class PureMvcTests
{
    [Fact]
    public void FacadeNotificationReachesMediatorAndRunsCommand()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification(NotifyConst.SetCopyText, "x");
        Assert.Equal("x", ChatInputMediator.CopyText);

        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Login;
        AppFacade.Instance.SendNotification("GO_TO_ROLE_CREATE");
        for (int i = 0; i < 300 && Singleton<SceneMgr>.Instance.CurrSceneType != SceneType.RoleCreate; i++)
            EngineLoop.RunFrame();
        Assert.Equal(SceneType.RoleCreate, Singleton<SceneMgr>.Instance.CurrSceneType);
    }
}
