/*
 * Opens the logo screen when ShowLogo is notified. It drops its reference once the window
 * announces it is closing, so a later ShowLogo builds a fresh window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class LogoMediator : BaseMediator<LogoMediator, LogoWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        List<string> List = new List<string>();

        List.Add(NotifyConst.ShowLogo);

        return List;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name) {
            case NotifyConst.ShowLogo:
                Notification.Receive(HandleShowLogo);
                break;
        }
    }
    private void HandleShowLogo()
    {
        // Loading is switched to embedded mode only for the logo prefab. Afterwards it goes back
        // to asset-bundle mode, but only if it was in that mode before.
        bool HasChangeAsset = AssetsModelMgr.IsAssetBundleModel;
        AssetsModelMgr.SetEmbededModel();
        View = Singleton<UIMgr>.Instance.ChangeUI<LogoWindow>("Prefabs/UI/Panel/Scene/Logo Panel");
        if (HasChangeAsset == true) {
            AssetsModelMgr.SetAssetBundleModel();
        }
        View.AddListener(NotifyEvent.PreClose, OnViewClose);
        View.InitView();
    }
    void OnViewClose()
    {
        if (View) {
            View.RemoveListener(NotifyEvent.PreClose, OnViewClose);
            View = null;
        }
    }
}
