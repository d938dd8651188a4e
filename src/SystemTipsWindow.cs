/*
 * Provides the window type that SystemTipsMediator uses as its view; its init does nothing.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

internal class SystemTipsWindow : UIBase
{
    protected override void OnInit()
    {
    }
}
