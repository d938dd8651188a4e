/*
 * Guards and opens the set-time popup. StartMass checks union membership and the war lobby
 * building, and toasts the first check that fails. Only when both pass does it send
 * ShowMassSetTimeDlg, which loads the popup asynchronously, keeps it as View and fills its grid
 * with InitView.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;

public class MassSetTimeMediator : BaseMediator<MassSetTimeMediator,MassSetTimeDlg>
{
    public MassSetTimeMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add("StartMass");
        lst.Add("ShowMassSetTimeDlg");
        return lst;
    }

    public override void HandleNotification (INotification Notification)
    {
        switch (Notification.Name)
        {
            case "StartMass":
                Notification.Receive(HandleStartMass);
                break;
            case "ShowMassSetTimeDlg":
                Notification.Receive(HandleShowMassSetTimeDlg);
                break;
        }
    }

    private void RegViewEvent()
    {
        
    }

    private void HandleStartMass()
    {
        var buildInfo = ServerDataMgr.Instance.GetBuildInfoByBuildType(BuildType.WarLobby);
        // Union membership is checked first, so a player with neither a union nor a war lobby sees
        // only the union toast.
        if (UserDataMgr.Instance.UnionID == 0)
        {
            UIMgr.Instance.Toast(UIUtil.XLAT("NoJoinAlliance"));
        }
        else if (buildInfo == null)
        {
            UIMgr.Instance.Toast(UIUtil.XLAT("NoWarLobbyMassTip"));
        }
        else
        {        
            AppFacade.Instance.SendNotification("ShowMassSetTimeDlg");
        }
    }

    private void HandleShowMassSetTimeDlg()
    {
        UIMgr.Instance.PushUIAsync<MassSetTimeDlg>("Prefabs/UI/Panel/WorldMap/Mass/MassSetTime Panel", (MassSetTimeDlg WndScript) =>
        {
            View = WndScript;

            RegViewEvent();

            // InitView runs in the load callback because it builds items through the popup's
            // Trans, which exists only after loading.
            View.InitView();
        }, UIMgr.Layer.UI);
    }
}
