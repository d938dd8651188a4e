/*
 * Shows the item tips popup and runs the item's use action. Tips open either from a clicked bag
 * block, loaded asynchronously, or from an ItemBase sent by another page, loaded synchronously or
 * reused if a view is already open. curData holds the item the popup is showing. The funcBtn_3
 * button dispatches on the item's configured Type and Subtypes. Depending on those, it opens the
 * use window, runs a buff-conflict check before a use request, finds the recipe that consumes a
 * fragment and opens the compose window, or raises rename, icon or city-move notifications. After
 * dispatching, it pops the popup.
 */
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB.Table;

/// <summary>
/// 背包道具Tips
/// </summary>
public class BagTipsMediator : BaseMediator<BagTipsMediator,BagItemTips>
{    
	/// <summary>
	/// Set when tips open and cleared on PreClose; funcBtn_3 acts on whatever this holds.
	/// </summary>
	private ItemBase curData;
	public BagTipsMediator()
	: base(null)
	{
	
	}
	
	private void AddEvent()
	{
		if (View) 
        {			
			View.AddListener("PreClose", OnPreClose);
            View.AddListener("bg/funcBtn_3", OnFunc_3);           
        }
	}

	private void RemoveEvent()
	{
		if (View) 
        {
			View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("bg/funcBtn_3", OnFunc_3);
        }
	}

	private void OnPreClose()
	{
		RemoveEvent();
		View = null;
        // Cleared together with the view so no item reference outlives the popup.
        curData = null;
	}


    private void OnFunc_3()
    {
		if (curData != null) 
        {
            Debuger.Log("使用道具" + curData.Id);
            ProcessByType (curData);
		} 
        else 
        {
            Debuger.LogError ("data not exist??");
		}
		// Runs even when curData is null, so pressing the button closes the popup either way.
		ActiveClose ();
	}

    private void ActiveClose()
    {
        if (View != null)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
        else
        {
            Debuger.LogError("view not exist??");
        }     
    }

    private void ProcessByType(ItemBase curData)
    {
        int type = curData.CfgData.Type;
        int subType = curData.CfgData.Subtypes;
		switch(type)
        {
            // Subtype ranges are half-open blocks of 100. For example, 1150 and 1350 open the use
            // window with a unit quantity of 0, which BagUseItemMediator leaves unapplied. 1250
            // goes to HandleBuff, and any other Type 1 subtype, such as 1400, does nothing.
            case 1:
                //资源道具
                if (subType >= 1100 && subType < 1200)
                {
                    Debuger.Log("使用资源类道具");
                    AppFacade.Instance.SendNotification<int,int>("ShowBagUseItemWindow", curData.Id,0);
                }
                //增益道具
                else if (subType >= 1200 && subType < 1300)
                {
                    HandleBuff(curData);
                }
                else if (subType >= 1300 && subType < 1400)
                {
                    AppFacade.Instance.SendNotification<int,int>("ShowBagUseItemWindow", curData.Id,0);
                }
                break;
            //合成道具
            case 2:
                HandleCompose(curData);
                break;
            // Type 3, and any Type not listed, has no use action here; the popup still closes.
            case 3:
                break;
            case 4:
                if (subType == 4002)
                {
                    if (Singleton<LordDataCenter>.Instance.isLordChangeName)
                    {
                        AppFacade.Instance.SendNotification("click_change_name_btn");
                    }
                    else
                    {
                        AppFacade.Instance.SendNotification("show_change_name_win");
                    }
                }
                else if (subType == 4001)
                {
                    if (Singleton<LordDataCenter>.Instance.isLordChangeIcon)
                    {
                        AppFacade.Instance.SendNotification("click_change_icon_btn");
                    }
                    else
                    {
                        AppFacade.Instance.SendNotification("show_change_icon_win");
                    }
                }
                else if (subType == 4005)
                {
                    AppFacade.Instance.SendNotification("MessageMapRandMoveCity");
                }
                break;
        }
	}

    private void HandleBuff(ItemBase itembase)
    {
        string getBuff = itembase.CfgData.GetBuff;
        // The buff is found by the item's GetBuff name; if no BuffTable row matches, nothing is
        // sent.
        BuffPB buffCfg = TableDataMgr.GetTable<BuffTable>().GetDataByName(getBuff);
        if(buffCfg != null)
        {
            int type = buffCfg.Type;

            // Only the active buff of the same buff Type is compared. If none is active, or it has
            // the same Subtypes, the use request goes out at once; a different Subtypes first asks
            // the player through a message box.
            GlobalBuff curBuff = Singleton<GlobalBuffMgr>.Instance.GetCurBuffByType(type);

            if(curBuff == null)
            {
                Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(itembase.Id);
            }
            else
            {
                //替换BUF
                if(curBuff.cfgTable.Subtypes == buffCfg.Subtypes)
                {
                    Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(itembase.Id);
                }
                else
                {
                    string oldBufName = LocalizationMgr.GetLanguage(curBuff.cfgTable.Name);
                    string newBufName = itembase.displayName;
                    string msg = LocalizationMgr.GetLanguage("GainClash");
                    // The GainClash text gets the active buff's localized name as {0} and the new
                    // item's display name as {1}.
                    msg = string.Format(msg, oldBufName, newBufName);
                    //询问玩家是否替换buf
                    var tipView = Singleton<UIMgr>.Instance.MsgBox(msg, MSGTIPId.kUnknAddProp, string.Empty, string.Empty);
                    // The use request is sent only from the confirm callback.
                    tipView.OnConfirm(() => {
                        Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(itembase.Id);
                    });
                }
            }
        }
    }

    private void HandleCompose(ItemBase itembase)
    {
        //查找这个碎片属于哪个子项
        ItemPB itempb = itembase.CfgData;
        // Scans every ItemTable row for the first whose ComNeed list contains this fragment's ID;
        // if several recipes use it, the first one in table order wins.
        var listAllItem = TableDataMgr.GetTable<ItemTable>().GetAllData();

        var targetItem = listAllItem.Where(x => x != null
                                    && x.ComNeed != null
                                    && x.ComNeed.Items != null
                                    && x.ComNeed.Items.Count > 0)
                                     .FirstOrDefault(item => item.ComNeed.Items.Any(needItem => needItem.ItemID == itempb.ID));
        // targetItem is null when no recipe uses the fragment, and nothing is sent then.
        if (targetItem != null)
        {
            AppFacade.Instance.SendNotification<int>("ShowBagComposeItemWindow", targetItem.ID);
        }
    }

	
	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string> ();
        list.Add("ShowBagItemTips");
        list.Add("show_ues_vip_prop_tips");

        return list;
	}

	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
        {
            case "ShowBagItemTips":
                notification.Receive<BlockView>(HandleShowBagItemTips);                
                break;            
            case "show_ues_vip_prop_tips":
                notification.Receive<ItemBase>(HandleShowUseVipPropTips);    
                break;
			default:
				break;
		}
	}
        	
    /// <summary>
    /// 背包点击时弹出Tips
    /// </summary>
	private void HandleShowBagItemTips(BlockView block)
	{
        if(block == null)
        {
            return;
        }
        // curData is set before the async load starts, so it is already in place when the button
        // listener gets added.
        curData = block.data;
        Singleton<UIMgr>.Instance.PushUIAsync<BagItemTips>("Prefabs/UI/Common/BagItemTips", (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                a.RefreshView(block.data);
            }
        },UIMgr.Layer.UI);
	}

    /// <summary>
    /// 通过vip页面、账单页面显示道具提示菜单
    /// </summary>
	private void HandleShowUseVipPropTips(ItemBase itemBase)
	{
        if(itemBase == null)
        {
            return;
        }
        if(View == null)
        {
             // PushUI returns the view directly, so listeners are added right away. When a view is
             // already open, it is reused and only refreshed, so listeners are not added twice.
             View = Singleton<UIMgr>.Instance.PushUI<BagItemTips>("Prefabs/UI/Common/BagItemTips", UIMgr.Layer.UI);
            AddEvent();
        }
        if(View)
        {
            curData = itemBase;
            View.RefreshView(itemBase);
        }
    }
}
