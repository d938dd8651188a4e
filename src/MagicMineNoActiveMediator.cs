/*
 * Shows the window for a magic mine that is not yet activated. A show notification sets
 * IsShowNoActive on MagicMineDataMgr and requests the mine's magic power. Each reply that arrives
 * while the flag is set pushes the window asynchronously and fills it with that reply. Closing the
 * window clears the flag, detaches the PreClose listener and drops View.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class MagicMineNoActiveMediator : BaseMediator<MagicMineNoActiveMediator, MagicMineNoActiveWindow> {

    public MagicMineNoActiveMediator() : base(null) {

    }

    public override IList<string> ListNotificationInterests() {
        List<string> attention = new List<string>();

        attention.Add("ShowMagicMineNoActiveWin");
        attention.Add("MsgReadMagicPowerResp");

        return attention;
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case "ShowMagicMineNoActiveWin":
                notification.Receive(HandleShowMagicMineNoActiveWin);
                break;
            case "MsgReadMagicPowerResp":
                notification.Receive<ReadMagicPowerResp>(HandleReadMagicPowerResp);
                break;
            default:
                break;
        }
    }

    void AddEvent() {

        if (View) {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    void RemoveEvent() {

        if (View) {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    void OnPreClose() {
        // Clearing the flag keeps later power replies from reopening the window once it is closed.
        Singleton<MagicMineDataMgr>.Instance.IsShowNoActive = false;

        RemoveEvent();
        View = null;
    }

    void HandleShowMagicMineNoActiveWin() {
        Singleton<MagicMineDataMgr>.Instance.IsShowNoActive = true;
        BaseProxy<MapUnionProxy>.Instance.SendReadMagicPowerReq();
    }

    void HandleReadMagicPowerResp(ReadMagicPowerResp Data) {

        // A null reply is ignored, leaving any open window unchanged.
        if (Data == null) {
            return;
        }

        if (Singleton<MagicMineDataMgr>.Instance.IsShowNoActive) {
            Singleton<UIMgr>.Instance.PushUIAsync<MagicMineNoActiveWindow>("Prefabs/UI/Panel/WorldMap/MagicMine/MagicMineNoActive Panel", (MagicMineNoActiveWindow p) => {
                View = p;
                AddEvent();
                View.UpdateView(Data);
            }, UIMgr.Layer.UI);
        }
    }
}
