/*
 * Loads the "RoleCreate" scene, and only after it finishes sets CurrSceneType to RoleCreate and
 * sends "SHOW_ROLE_CREATE_WND".
 */
using UnityEngine;
using PureMVC.Patterns.Command;

public class GoToRoleCreateCommand : SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        base.Execute(notification);
        Singleton<SceneMgr>.Instance.LoadScene("RoleCreate", OnLoadSceneComplete);
    }

    private void OnLoadSceneComplete()
    {
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.RoleCreate;
        AppFacade.Instance.SendNotification("SHOW_ROLE_CREATE_WND");
    }
}
