/*
 * Opens the resource hot-fix window when the OPEN_RES_HOT_FIX_WINDOW notification arrives. The
 * window prefab is requested asynchronously with the embedded asset model forced on. The asset
 * bundle model is restored afterwards only if it was active before, and that restore runs as soon
 * as PushUIAsync returns, not inside its callback.
 */
using UnityEngine;
using System.Collections;
using SoltaTo.PB.Table;

public class ResHotFixMediator : BaseMediator<ResHotFixMediator, ResHotFixWindow>
{
    public ResHotFixMediator() : base(null){}

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        System.Collections.Generic.List<string> lstInterests = new System.Collections.Generic.List<string>();
        lstInterests.Add(ResHotFixNotifyPub.OPEN_RES_HOT_FIX_WINDOW);
        return lstInterests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch(notification.Name)
        {
            case ResHotFixNotifyPub.OPEN_RES_HOT_FIX_WINDOW:
                {
                    notification.Receive(HandleOpenResHotFixWindow);
                } break;
            default:
                break;
        }
    }
    void HandleOpenResHotFixWindow()
    {
        //取消公共资源分包
        bool isAssetBundleModel = AssetsModelMgr.IsAssetBundleModel;
        AssetsModelMgr.SetEmbededModel();

        UIMgr.Instance.PushUIAsync<ResHotFixWindow>("Prefabs/UI/Panel/ResHotFix/ResHotFix Panel", (id) =>
        {
            if (null == id)
            {
                Debuger.LogError("HandleOpenResHotFixWindow PushUIAsync call back: window is null!");
                return;
            }
            // The loaded window becomes the mediator's view and starts the hot-fix flow through
            // Process; a null window is only logged.
            this.View = id;            
            this.View.Process();
        }, UIMgr.Layer.UI);

        //回复assetbandle分包
        if (isAssetBundleModel)
        {
          AssetsModelMgr.SetAssetBundleModel();
        }      
    }
}
