/*
 * Loads the "BeginCG" scene, then sets CurrSceneType and sends "show_begin_cg_window", the
 * notification BeginCGMediator listens for to open its panel.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;

/// <summary>
/// CG动画
/// </summary>
public class ShowBeginCGWindowCommand : SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        base.Execute(notification);

        Singleton<SceneMgr>.Instance.LoadScene("BeginCG", ShowBeginCG);
    }

    private void ShowBeginCG()
    {
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.BeginCG;
        AppFacade.Instance.SendNotification("show_begin_cg_window");
    }
}
