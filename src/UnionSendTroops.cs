/*
 * Labels the send-troops row and, on click, asks for the march window in BuildUnionBuilding mode.
 */
using UnityEngine;
using SoltaTo.Map;

public class UnionSendTroops : FindNoder
{
    private const string send_troops_lbl = "lbl";

    protected override void OnInit()
    {
        Init();
    }

    private void Init()
    {
        Trans[send_troops_lbl].text = UIUtil.XLAT("DispatchTroops");
        Trans.Root.onClick = new EventDelegate.Callback(delegate
        {
            AppFacade.Instance.SendNotification<MarchWindowType>("ShowMarchWindow", MarchWindowType.BuildUnionBuilding);
        });
    }
}
