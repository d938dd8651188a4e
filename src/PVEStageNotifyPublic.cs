/*
 * Names of the PVE stage notifications and events, gathered so that senders and listeners share
 * one string. Most are PureMVC names sent with AppFacade.SendNotification. UpdateResultStar goes
 * through GlobalEventMgr, from the result coroutine to MissionList. ShowPVEStageSelectWindow's
 * value differs from its member name, so match on the constant.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class PVEStageNotifyPublic
{
    public const string ShowPVEStageDetailWindow = "ShowPVEStageDetailWindow";
    public const string HidePVEStageDetailWindow = "HidePVEStageDetailWindow";
    public const string ShowPVEStageResultWindow = "ShowPVEStageResultWindow";
    public const string HidePVEStageResultWindow = "HidePVEStageResultWindow";
    public const string ShowPVEStageResultAfterFight = "ShowPVEStageResultAfterFight";
    public const string MessagePVEStageAttack = "MessagePVEStageAttack";
    public const string UpdateResultStar = "update_result_star";
    public const string ShowPVEStageSelectWindow = "ShowPVESelectWindow";
    public const string UpdatePVESelectData = "UpdatePVESelectData";
    public const string UpdatePVEMarchRoot = "UpdatePVEMarchRoot";
    public const string ShowNewStageUnlockEffect = "ShowNewStageUnlockEffect";
}
