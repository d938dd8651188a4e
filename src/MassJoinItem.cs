/*
 * Shows the translated JoinMass label and, on click, broadcasts ClickJoinMassMsg without a payload
 * for any subscribed listener.
 */
using UnityEngine;

public class MassJoinItem :FindNoder
{
    private const string join_btn = "addBtn";
    private const string lbl = "lbl";

    protected override void OnInit()
    {
        Trans[lbl].text = UIUtil.XLAT("JoinMass");
    }

    protected override void OnInitEvent()
    {
        Trans[join_btn].onClick = OnJoinBtnClick;
    }

    private void OnJoinBtnClick()
    {
        GlobalEventMgr.Instance.Broadcast("ClickJoinMassMsg");
    }
}
