/*
 * Opens WorldMapWindow when WorldMapDataCenter sends "show_world_map_window" after loading the
 * map. It closes all other UI, swaps in the map panel, and listens for PreClose to drop its View.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class WorldMapMediator : BaseMediator<WorldMapMediator, WorldMapWindow>
{
    #region Notifiction
    public WorldMapMediator() : base(null)
    {
    } 

    #endregion

    public override IList<string> ListNotificationInterests()
    {
        List<string> msgHandlerList = new List<string>();
        msgHandlerList.Add("show_world_map_window");
        return msgHandlerList;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name) {
            case "show_world_map_window":
                notification.Receive(HandleShowWorldMapWindow);
                break;
            default:
                break;
        }
    }

    private void HandleShowWorldMapWindow()
    {
        // All UI is closed before ChangeUI, so the map panel replaces whatever was open.
        Singleton<UIMgr>.Instance.CloseAll();
        View = Singleton<UIMgr>.Instance.ChangeUI<WorldMapWindow>("Prefabs/UI/Panel/WorldMap/MiniWorldMap/WorldMap Panel", UIMgr.Layer.UI);
        AddEvent();
    }

    private void AddEvent()
    {
        if (View) {
            View.AddListener("PreClose", OnCloseWin);
        }
    }
    private void RemoveEvent()
    {
        if (View) {
            View.RemoveListener("PreClose", OnCloseWin);
        }
    }
    private void OnCloseWin()
    {
        RemoveEvent();
        // View is cleared only after the listener is removed, since RemoveEvent needs View to
        // unregister.
        View = null;
    }
}
