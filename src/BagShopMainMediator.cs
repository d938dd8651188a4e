/*
 * Drives the bag main window and its sub-window tabs. Opening sets BagDataCenter's show type to
 * Res, loads the panel asynchronously, and adds the close, PreClose and tab-switch listeners once
 * the panel exists. curSubWinType records which sub-window is showing. A tab switch closes the
 * current sub-window before changing the field and then opens the new one, and PreClose resets the
 * field to Bag. Block clicks show item tips only while the Bag tab is current, and
 * RefreshBagWindow reapplies the current show type before refreshing the view.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class BagShopMainMediator : BaseMediator<BagShopMainMediator,BagShopMainWindow>
{
    /// <summary>
    /// 当前正在显示的子窗口
    /// </summary>
    public BagMainWinType curSubWinType = BagMainWinType.Bag;
    /// <summary>
    /// 子窗口显示中是否锁定
    /// </summary>
    public bool bSubWinFinished = true;


	public BagShopMainMediator()
	: base(null)
	{
        
	}

	private void AddEvent()
	{
		if (View) 
		{			
			View.AddListener("PreClose", OnPreClose);
			View.AddListener("Top/CloseButton", OnCloseBtnClick);          
            View.AddListener<BagMainWinType>("switchWinTab", OnSwitchWinTab);
        }
	}

	private void RemoveEvent()
	{
		if (View) 
		{
			View.RemoveListener ("PreClose", OnPreClose);
			View.RemoveListener ("Top/CloseButton", OnCloseBtnClick);
            View.RemoveListener<BagMainWinType>("switchWinTab", OnSwitchWinTab);
        }
	}

	private void OnPreClose()
	{
        // Reset so the next opening starts on the Bag tab.
        curSubWinType = BagMainWinType.Bag;
		RemoveEvent();
		View = null;
	}

    private void OnCloseBtnClick()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
            // Pops the panel first and then asks for the main window to be shown.
            AppFacade.Instance.SendNotification("ShowMainWindow");           
        }
    }

    /// <summary>
    /// 点击切换窗口子标签(资源、道具)
    /// </summary>
    private void OnSwitchWinTab(BagMainWinType tab)
    {
        // Clicking the tab already showing, or any tab while bSubWinFinished is false, does
        // nothing.
        if(curSubWinType == tab || !bSubWinFinished)
        {
            return;
        }
        // Must run before curSubWinType changes, because CloseCurSubWin passes that field to the
        // view; reversing the order would close the new tab instead of the old one.
        CloseCurSubWin();

        curSubWinType = tab;

        OpenCurSubWin();
    }

    private void OpenCurSubWin()
    {
        if (View)
        {
            View.OnOpenCurSubWin(curSubWinType);
        }
    }

    private void CloseCurSubWin()
    {
        if (View)
        {
            View.OnCloseCurSubWin(curSubWinType);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("OpenBagShopMainWindow");
        list.Add("CloseBagShopMainWindow");
        list.Add("BagBlockClick");
        list.Add("RefreshBagWindow");
      
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name)
        {
            case "OpenBagShopMainWindow":
                notification.Receive(HandleOpenBagShopMainWindow);
                break;
            case "CloseBagShopMainWindow":
                notification.Receive(HandleCloseBagShopMainWindow);
                break;
            case "BagBlockClick":
                notification.Receive<BlockView>(HandleBagBlockClick);
                break;
            case "RefreshBagWindow":
                notification.Receive(HandleRefreshBagWindow);
                break;
            default:
                break;
        }
    }

    private void HandleBagBlockClick(BlockView block)
    {
        if(block == null)
        {
            return;
        }
        // Tips open only while the Bag tab is current; clicks on any other tab are ignored.
        if(View && curSubWinType == BagMainWinType.Bag)
        {
            View.ShowBagItemTips2(block);
        }
    }

    private void HandleCloseBagShopMainWindow()
    {
        
    }

    private void HandleOpenBagShopMainWindow()
    {
        // Set before the async load starts, so the show type is already Res when the panel
        // arrives.
        Singleton<BagDataCenter>.Instance.SetCurShowType(BagShowType.Res);

        Singleton<UIMgr>.Instance.PushUIAsync<BagShopMainWindow>("Prefabs/UI/Panel/Bag/BagShopMain Panel", (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();             
                View.FitDefault();
            }
        },UIMgr.Layer.UI);
    }

    private void HandleRefreshBagWindow()
    {
        if(View)
        {
            // Feeds the current show type back to the setter, reapplying it before the view
            // redraws.
            Singleton<BagDataCenter>.Instance.SetCurShowType(Singleton<BagDataCenter>.Instance.curShowType);
            View.RefreshBagWindow();
        }
    }
}
